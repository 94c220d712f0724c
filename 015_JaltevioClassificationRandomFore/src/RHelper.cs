/*
 * Finds the R terminal executable. The ready check only tests whether the path stored in local
 * settings names an existing file. The dialog lets the user pick a file and stores it only if it
 * exists; otherwise it shows a localized message.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Classification.RandomForest {

	public static class RHelper {
		
		/// <summary>
		/// True if the configured Rterm path points to an existing file
		/// </summary>
		public static bool RReadyToRun {
			get { return CheckRTermPathValid(Library.LocalSettings.RtermPath); }
		}
		
		/// <summary>
		/// Opens a dialog for selection of R executable (by user)
		/// </summary>
		public static void AskRTermPath() {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = Library.LocalizedString("ClassifierDialog.ds.Executable Files|*.exe|All Files|*.*");
            
            // GetDirectoryName can throw on a malformed stored path, so the empty catch keeps the
            // dialog's default starting folder.
            try {
				ofd.InitialDirectory = global::System.IO.Path.GetDirectoryName(Library.LocalSettings.RtermPath);
			} catch {
			}
			
			ofd.FileName = "RTerm.exe";
			ofd.Title =
			    Library.LocalizedString("ClassifierDialog.ds.Please indicate the path where Rterm is installed. It is normally placed in <Random Forest Extension installation folder>\\bin\\i386");
			if (ofd.ShowDialog() == DialogResult.OK) {
				string pathRterm = ofd.FileName;
				if (!CheckRTermPathValid(pathRterm)) {
					MessageBox.Show(Library.LocalizedString("ClassifierDialog.ds.Rterm could not be found at the specified location."));
					return;
				}
				// This is reached only after the existence check, so RReadyToRun returns true from
				// here on.
				Library.LocalSettings.RtermPath = pathRterm;
			} else {
				// Cancelling is treated as R not being installed, and the stored path stays
				// unchanged.
				MessageBox.Show(Library.LocalizedString("ClassifierDialog.ds.Random Forest Extension is not installed. Please install it to generate a random forest."));
			}
		}

		private static bool CheckRTermPathValid(string pathToRterm) {
			return global::System.IO.File.Exists(pathToRterm);
		}
	}
}
