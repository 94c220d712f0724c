using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Jaltevio;

namespace Aphelion4.Controls.Importation.ThreeD
{
	public partial class FileSelectionDialog : Form
	{
		// Liste des fichiers
		List<string> m_files;

		// Information concernant la série
		string m_folder;
		/// <summary>
		/// The parts of the series name found by AnalyseFiles; m_mask is the pattern GetAllFiles
		/// matches file names against.
		/// </summary>
		string m_prefix;
		string m_suffix;
		string m_extention;
		string m_mask;

		public FileSelectionDialog()
		{
			InitializeComponent();
			m_files = new List<string>();

			//Filter pour les fichiers
			m_openFileDialog.Filter = "Image files (*.bmp, *.jpg, *.jpeg, *.png, *.tif, *.asi) | *.bmp; *.jpg; *.jpeg; *.png; *.tif; *.asi";
		}
		#region Properties

		// Retourne la liste des fichiers visible dans la boite de liste
		public List<string> Files
		{
			get
			{
				return m_files;
			}
			set
			{
				m_files = value;
				 // Rebinds the list box so it shows the new list.
				 setListBox();
			}
		}
		#endregion Properties
		#region Private Methodes

		// Met à jour la boite de liste
		private void setListBox()
		{
			// Resetting DataSource to null first makes the list box reread the list, even though
			// it is the same instance.
			m_listBoxFile.DataSource = null;
			m_listBoxFile.DataSource = m_files;
			m_listBoxFile.SelectedIndexChanged += fileListBox_SelectedIndexChanged;
		}

		// Gère l'accessibilité des boutons up et down lorsque la selection change
		private void fileListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_listBoxFile.SelectedIndices.Count > 1)
			{
				m_buttonUp.Enabled = false;
				m_buttonDown.Enabled = false;
				return;
			}
			m_buttonUp.Enabled = true;
			m_buttonDown.Enabled = true;
		}

		// Gère le click du bouton cancel en fermant la fenêtre avec l'option Cancel
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		// Gère le click du bouton ok en fermant la fenêtre avec l'option Ok
		private void ButtonOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		// Gère le click du bouton add en ouvrant un openFileDialog et en ajoutant les fichiers sélectionnés à la fin de la liste
		private void ButtonAdd_Click(object sender, EventArgs e)
		{
			// Ouvre une fenêtre propre a la sélection de fichiers
			if (m_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Ajoute les fichiers sélectionnés à la liste
				if (m_openFileDialog.FileNames.Length > 1)
				{
					foreach (string fileName in m_openFileDialog.FileNames)
					{
						m_files.Add(fileName);
					}
				}
				else
				{
					// The offer to load a whole series is made only when one file is picked into
					// an empty list.
					if (m_files.Count == 0)
					{
						// Demande à l'utilisateur si tous les fichiers doivent être ajoutés
						if (MessageBox.Show(Library.LocalizedString("Do you want to add all the files of the series ?"),Application.AssemblyProduct, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							//Analyse le fichier pour obtenir son information
							if (AnalyseFiles(m_openFileDialog.FileName))
							{
								// Ajoute le reste des fichiers
								GetAllFiles();
							}
							else
							{
								m_files.Add(m_openFileDialog.FileName);
							}

						}
						else
						{
							m_files.Add(m_openFileDialog.FileName);
						}
					}
					else
					{
						m_files.Add(m_openFileDialog.FileName);
					}
				}
				// Met à jour la boîte de liste
				setListBox();
			}
		}

		// Gère le click du bouton up en montant d'un niveau la sélection
		private void ButtonUp_Click(object sender, EventArgs e)
		{
			int index = m_listBoxFile.SelectedIndex;
			// Index 0 cannot move up; -1 means nothing is selected.
			if ((index > 0) && (index < m_files.Count))
			{
				string File = m_files[index];
				// insère le fichier un index au dessus
				m_files.RemoveAt(index);
				m_files.Insert(index - 1, File);
				setListBox();
				m_listBoxFile.SelectedIndices.Clear();
				m_listBoxFile.SelectedIndex = index - 1;
			}
		}

		// Gère le click du bouton down en descendant d'un niveau la sélection
		private void ButtonDown_Click(object sender, EventArgs e)
		{
			int index = m_listBoxFile.SelectedIndex;
			if ((index >= 0) && (index < m_files.Count - 1))
			{
				string File = m_files[index];
				// insère le fichier un index au dessous
				m_files.RemoveAt(index);
				m_files.Insert(index + 1, File);
				setListBox();
				m_listBoxFile.SelectedIndices.Clear();
				m_listBoxFile.SelectedIndex = index + 1;
			}
		}

		// Gère le click du bouton remove en enlevant les images sélectionnées
		private void ButtonRemove_Click(object sender, EventArgs e)
		{
			int topIndex = m_listBoxFile.TopIndex;
			int selectedIndex = m_listBoxFile.SelectedIndex;
			// Removes from the highest selected index down, so earlier removals do not shift the
			// indices still to be removed.
			for (int i = m_listBoxFile.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = m_listBoxFile.SelectedIndices[i];
				if ((index >= 0) && (index < m_files.Count))
				{
					m_files.RemoveAt(index);
				}
			}
			setListBox();
			// Selects the item now at the old position, or the last one if the tail was removed;
			// an empty list gives -1, no selection.
			m_listBoxFile.SelectedIndex = Math.Min(selectedIndex, m_files.Count - 1);
			m_listBoxFile.TopIndex = topIndex;
		}

		// Determine l'information de la première images de la pile
		private bool AnalyseFiles(string fullName)
		{
			// Splits the name into folder, prefix, digit run, suffix and extension. Example:
			// "C:\img\slice012a.tif" gives folder "C:\img", prefix "slice", 3 digits, suffix "a"
			// and extension "tif", so the mask is "^slice\d{3}a\.tif$".
			int prefixIndex = 0;
			int lastPrefixIndex = -1;
			long number = 1;
			string file = fullName;

			//Valide l'existence du dossier 
			int tempIndex = file.LastIndexOf('\\');
			if (tempIndex < 0)
			{
				m_folder = "";
			}
			else
			{
				m_folder = file.Substring(0, tempIndex);
				file = file.Substring(tempIndex + 1, file.Length - tempIndex - 1);
			}
			// Extrait l'extention
			tempIndex = file.LastIndexOf('.');
			if (tempIndex >= 0)
			{
				m_extention = file.Substring(tempIndex + 1, file.Length - tempIndex - 1);
				file = file.Substring(0, tempIndex);
			}
			// Trouve le dernier chiffre du nom
			for (int i = file.Length - 1; i >= 0; i--)
			{
				if ((file[i] >= '0') && (file[i] <= '9'))
				{
					lastPrefixIndex = i;
					break;
				}
			}
			if (lastPrefixIndex < 0)
			{
				return false;
			}
			// Debute du ou des chiffre(s)
			for (int i = lastPrefixIndex - 1; i >= 0; i--)
			{
				if ((file[i] >= '0') && (file[i] <= '9'))
				{
					number++;
					continue;
				}
				prefixIndex = i + 1;
				break;
			}
			if (prefixIndex < 0)
			{
				return false;
			}
			
			if (prefixIndex > 0)
			{
				m_prefix = file.Substring(0, prefixIndex);
			}
			else
			{
				m_prefix = "";
			}
			// Détermine le mask de la semence de fichiers
			string regexNumber = "\\d{" + number.ToString() + "}";
			m_suffix = file.Substring(lastPrefixIndex + 1, file.Length - lastPrefixIndex - 1);
			m_mask = "^" + Regex.Escape(m_prefix) + regexNumber + Regex.Escape(m_suffix) + "\\." + Regex.Escape(m_extention ?? "") + "$";



			return true;
		}

		private void GetAllFiles()
		{
			// Clear les files dans me list
			m_files.Clear();

			// Obtient les nom des fichiers de la semence
			Regex reg = new Regex(m_mask);
			// The mask is tested against the file name of each path returned by Directory.GetFiles, and the
			// files keep the order that call gives.
			var matchFiles = from filename in Directory.GetFiles(m_folder)
				   where reg.IsMatch(Path.GetFileName(filename))
				   select filename;

			// Ajoute les fichiers à la liste
			m_files = matchFiles.ToList();
		}    

		// Gère le click du bouton clear en enlevant toutes les images de la liste 
		private void ButtonClear_Click(object sender, EventArgs e)
		{
			m_files.Clear();
			setListBox();
			m_listBoxFile.SelectedIndex = -1;
		}
		#endregion private methods
	}
}
