/*
 * Shows a combo box for picking one of two multi-focus option objects and writes the picked object
 * into the method's argument editor at m_argIndex. A static constructor fills one option list that
 * every instance shares. The constructor sets localized display names and registers the combo box
 * in the method's interactors. Clone builds a fresh combo box bound to another method at the same
 * argument index.
 */
using System;
using System.Collections.Generic;
using Jaltevio.System.Functions;
using static Jaltevio.System.Functions.FunctionView;
using Jaltevio.System;

namespace Jaltevio.Images.Reconstruction
{
    internal class MultiFocusInteractor : EnumerableComboBox, IMethodInteractor
    {
        private Method m_method;
        private int m_argIndex;
        /// <summary>
        /// Filled once by the static constructor, so every combo box offers the same two option
        /// instances rather than fresh copies.
        /// </summary>
        static List<object> m_options = null;

        public IMethodInteractor Clone(Method clonedMethod)
        {            
            return new MultiFocusInteractor(clonedMethod, m_argIndex);
        }

        static MultiFocusInteractor()
        {
            m_options = new List<object>();
            m_options.Add(new MultiFocusFromSharpnessOptions());
            m_options.Add(new MultiFocusFromResiduesOptions());
        }

        public MultiFocusInteractor(Method method, int argIndex)
        {
            m_method = method;
            m_argIndex = argIndex;

            Name = Library.LocalizedString("MultiFocusInteractor.Method");

            // Maps each option to its localized label by runtime type; any other item gets null.
            GetItemString = (object item) =>
            {
                if (item is MultiFocusFromResiduesOptions)
                    return Library.LocalizedString("MultiFocusInteractor.Residues");

                if (item is MultiFocusFromSharpnessOptions)
                    return Library.LocalizedString("MultiFocusInteractor.Sharpness");

                return null;
            };

            Enumerable = m_options;

            (method.Interactors as ICollection<IMethodInteractor>).Add(this);            
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedItemChanged(e);

            // We do not update this comboboxes method interactors,
            // because when we set SelectedValue, that is not equal to null,
            // and method is selected all currently selected objects are updated.
            m_method.Editor(m_argIndex).Value = SelectedValue;
        }
    }
}
