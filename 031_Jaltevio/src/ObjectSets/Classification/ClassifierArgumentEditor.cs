/*
 * Lets the user pick a classifier from the application's shared classifier collection, or import
 * one from a ".classifier" file. An import reads the file, adds the result to that same collection
 * and selects it in the combo box. OpenClassifier turns a read failure or a non-classifier result
 * into one localized exception naming the file.
 */
using System;
using System.Collections;
using Jaltevio.IO;
using static Jaltevio.Library;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets.Classification {
	
	[System.EditorAttribute(typeof(IClassifier))]
	public class ClassifierArgumentEditor : System.EnumerableArgumentEditor {

		protected override IEnumerable GetEnumerable() {
			// The first registered classifier collection is the list of choices, and Import adds
			// to this same collection.
			return Application.Get<ICollection<IClassifier>>(true)[0];
		}

		protected override string GetImportButtonTooltip() {
			return LocalizedString("ClassifierArgumentEditor.Open a classifier file");
		}
		
		protected override string GetFilesFilter() {
			return LocalizedString("ClassifierArgumentEditor.ds.Classifier Files|*.classifier");
		}
		
		protected override void Import(string fileName) {
			IClassifier classifier = OpenClassifier(fileName);
			
			// The classifier is added to the shared collection before it is selected, so it
			// becomes one of the editor's choices.
			Application.Get<ICollection<IClassifier>>(true)[0].Add(classifier);
			ComboBox.SelectedValue = classifier;
		}
		
		internal static IClassifier OpenClassifier(string fileName) {
			object classifier = null;
			try {
				// A read exception is caught and leaves classifier null, so the type check below
				// reports it as the same error.
				classifier = Jaltevio.IO.Globals.Readers.Read(fileName, ConversionOptionsEnum.AllowUI);
			} catch {}
			
			// Null and objects of any other type both fail this check.
			if(!(classifier is IClassifier)) {
				throw new Exception(string.Format(LocalizedString("ClassifierArgumentEditor.File '{0}' does not contain a classifier"), fileName));
			}
			return classifier as IClassifier;
		}
	}
}
