/*
 * Keeps a tree-skeleton function's options argument in line with the dimension of its input.
 */
using System;
using Jaltevio.Geometry;
using Jaltevio.System.Functions;

namespace Jaltevio.ObjectSets.Skeletons {
	
	internal class TreeSkeletonFunctionInteractor : IMethodInteractor {
		FunctionView.Method m_method;
		int m_argIndex;
		IArgumentEditor m_inputArgEditor;

		public IMethodInteractor Clone(FunctionView.Method clonedMethod) {
			return new TreeSkeletonFunctionInteractor(clonedMethod, m_argIndex);
		}
		
		/// <summary>
		/// Sets default options, registers itself and listens for changes to argument 0, the input.
		/// Clone does the same for the cloned method, so its options return to these defaults.
		/// </summary>
		public TreeSkeletonFunctionInteractor(FunctionView.Method method, int argIndex) {
			m_method = method;
			m_argIndex = argIndex;
			
			// Defaults to a 2D 8-neighbour graph with filter size 5 and the edge tip aspect.
			method.Editor(argIndex).Value = new TreeSkeletonOptions(PredefinedNgbGraphEnum.Square8, 5d, TipAspectEnum.taEdge);
			
			method.Interactors.Add(this);
			
			m_inputArgEditor = method.Editor(0);
			m_inputArgEditor.ValueChanged += OnInputArgEditorValueChanged;
		}
		
		/// <summary>
		/// The dimension comes from a spatial attribute input, or from the first spatial attribute
		/// of an object set. It stays 0 if neither is found.
		/// </summary>
		void OnInputArgEditorValueChanged(object sender, EventArgs e) {
			int dimension = 0;
			if(m_inputArgEditor.Value is ISpatialAttribute) {
				dimension = (m_inputArgEditor.Value as ISpatialAttribute).Dimension;
			} else if(m_inputArgEditor.Value is IObjectSet) {
				foreach(IAttribute attribute in (m_inputArgEditor.Value as IObjectSet).Attributes.Values) {
					if(attribute is ISpatialAttribute) {
						dimension = (attribute as ISpatialAttribute).Dimension;
						break;
					}
				}
			}
			
			// With no spatial dimension found, the options stay as they are.
			if(dimension == 0) {
				return;
			}
			
			// The graph's dimension is read from the bits of its enum value above the low eight.
			int graphDimension = (int)(m_method.Editor(m_argIndex).Value as TreeSkeletonOptions).Graph >> 8;
			// A 3D input with a Square8 graph switches to Cube26, and any other mismatched
			// dimension gets Square8. Filter size and tip aspect are kept.
			if(dimension != graphDimension) {
				TreeSkeletonOptions options = (TreeSkeletonOptions)m_method.Editor(m_argIndex).Value;
				m_method.Editor(m_argIndex).Value = new TreeSkeletonOptions(
					dimension == 3 ? PredefinedNgbGraphEnum.Cube26 : PredefinedNgbGraphEnum.Square8,
					options.FilterSize,
					options.TipAspect);
			}
		}
	}
}
