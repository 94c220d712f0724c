// Stand-in for the Fireball code editor (Fireball.CodeEditor, Fireball.Windows.Forms; not served by any registry): a plain text editor control with only the members the project calls.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Fireball.CodeEditor.SyntaxFiles
{
    public enum SyntaxLanguage { CSharp, JSharp, Python, VbNet, Text }

    public static class CodeEditorSyntaxLoader
    {
        /// <summary>Sets the language whose comment and indentation rules the editor follows; there is no colouring.</summary>
        public static void SetSyntax(Fireball.Windows.Forms.CodeEditorControl editor, SyntaxLanguage language)
        {
            editor.Language = language;
        }
    }
}

namespace Fireball.Windows.Forms.EditTextbox
{
    /// <summary>The Fireball edit text box; the project names its namespace only.</summary>
    internal static class NamespaceHolder { }
}

namespace Fireball.Windows.Forms
{
    public struct TextPoint
    {
        public TextPoint(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Caret
    {
        private readonly TextBox m_box;
        internal Caret(TextBox box) { m_box = box; }
        /// <summary>Column (X) and line (Y) of the caret.</summary>
        public TextPoint Position
        {
            get
            {
                int index = m_box.SelectionStart;
                int line = m_box.GetLineFromCharIndex(index);
                return new TextPoint(index - m_box.GetFirstCharIndexFromLine(line), line);
            }
        }
    }

    public class SyntaxDocument
    {
        private readonly TextBox m_box;
        private bool m_modified;
        internal SyntaxDocument(TextBox box)
        {
            m_box = box;
            m_box.TextChanged += (s, e) => { Modified = true; Change?.Invoke(this, EventArgs.Empty); UndoBufferChanged?.Invoke(this, EventArgs.Empty); };
        }
        public string Text { get { return m_box.Text; } set { m_box.Text = value; } }
        public string[] Lines { get { return m_box.Lines; } }
        public bool Modified
        {
            get { return m_modified; }
            set { if (m_modified == value) return; m_modified = value; ModifiedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler Change;
        public event EventHandler ModifiedChanged;
        public event EventHandler UndoBufferChanged;
    }

    public class Selection
    {
        private readonly TextBox m_box;
        internal Selection(TextBox box) { m_box = box; }
        public bool IsValid { get { return m_box.SelectionLength > 0; } }
        public string Text { get { return m_box.SelectedText; } }
        public void Indent() { Indent("\t"); }
        public void Outdent() { Outdent("\t"); }

        /// <summary>Puts the prefix in front of each line the selection touches.</summary>
        public void Indent(string prefix) { EditLines(line => prefix + line); }

        /// <summary>Takes the prefix off each line of the selection that starts with it.</summary>
        public void Outdent(string prefix) { EditLines(line => line.StartsWith(prefix) ? line.Substring(prefix.Length) : line); }

        private void EditLines(Func<string, string> edit)
        {
            string[] lines = m_box.Lines;
            if (lines.Length == 0) return;
            int first = m_box.GetLineFromCharIndex(m_box.SelectionStart);
            int last = m_box.GetLineFromCharIndex(m_box.SelectionStart + global::System.Math.Max(0, m_box.SelectionLength - 1));
            for (int i = first; i <= last && i < lines.Length; i++) lines[i] = edit(lines[i]);
            m_box.Lines = lines;
            int start = m_box.GetFirstCharIndexFromLine(first);
            int end = last + 1 < lines.Length ? m_box.GetFirstCharIndexFromLine(last + 1) : m_box.TextLength;
            m_box.Select(start, global::System.Math.Max(0, end - start));
        }
    }

    /// <summary>A plain multi-line text editor.</summary>
    public class CodeEditorControl : UserControl
    {
        private readonly TextBox m_box = new TextBox { Multiline = true, AcceptsTab = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new global::System.Drawing.Font(global::System.Drawing.FontFamily.GenericMonospace, 9f) };

        public CodeEditorControl()
        {
            Controls.Add(m_box);
            Document = new SyntaxDocument(m_box);
            Selection = new Selection(m_box);
            Caret = new Caret(m_box);
            m_box.KeyDown += (s, e) => OnKeyDown(e);
            m_box.MouseDown += (s, e) => OnMouseDown(e);
            m_box.KeyUp += (s, e) => SelectionChange?.Invoke(this, EventArgs.Empty);
            m_box.MouseUp += (s, e) => SelectionChange?.Invoke(this, EventArgs.Empty);
        }

        internal Fireball.CodeEditor.SyntaxFiles.SyntaxLanguage Language { get; set; }
        public SyntaxDocument Document { get; }
        public Selection Selection { get; }
        public Caret Caret { get; }
        /// <summary>
        /// AllowBreakPoints and the Show properties are only held here; the plain text box draws no
        /// gutter, line numbers, end-of-line markers, tab guides or whitespace, which the Fireball
        /// control shows when they are set.
        /// </summary>
        public bool AllowBreakPoints { get; set; }
        public bool ShowEOLMarker { get; set; }
        public bool ShowGutterMargin { get; set; }
        public bool ShowLineNumbers { get; set; }
        public bool ShowTabGuides { get; set; }
        public bool ShowWhitespace { get; set; }
        public bool Saved { get { return !Document.Modified; } set { Document.Modified = !value; } }
        public bool CanUndo { get { return m_box.CanUndo; } }
        public bool CanRedo { get { return m_box.CanUndo; } }
        public event EventHandler SelectionChange;

        public void ClearSelection() { m_box.SelectionLength = 0; SelectionChange?.Invoke(this, EventArgs.Empty); }
        public void Copy() { m_box.Copy(); }
        public void Cut() { m_box.Cut(); }
        public void Paste() { m_box.Paste(); }
        public void Undo() { m_box.Undo(); }
        /// <summary>
        /// A TextBox keeps one undo step, and a second Undo takes back the first, so Redo and
        /// CanRedo go through Undo and reach back one edit only, unlike Fireball's undo buffer of
        /// many steps.
        /// </summary>
        public void Redo() { m_box.Undo(); }
        public void SelectAll() { m_box.SelectAll(); SelectionChange?.Invoke(this, EventArgs.Empty); }
        public void Open(string fileName) { Document.Text = File.ReadAllText(fileName, Encoding.Default); Document.Modified = false; }
        public void Save(string fileName) { File.WriteAllText(fileName, Document.Text, Encoding.Default); Document.Modified = false; }

        public void ShowFind() { ShowSearch(false); }
        public void ShowReplace() { ShowSearch(true); }

        /// <summary>Asks for a text (and its replacement) and selects its next occurrence after the caret.</summary>
        private void ShowSearch(bool replace)
        {
            using (Form form = new Form { Text = replace ? "Replace" : "Find", Width = 320, Height = replace ? 150 : 120, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                TextBox what = new TextBox { Left = 10, Top = 10, Width = 280, Text = m_box.SelectedText };
                TextBox with = new TextBox { Left = 10, Top = 40, Width = 280, Visible = replace };
                Button ok = new Button { Text = "OK", Left = 210, Top = replace ? 75 : 45, DialogResult = DialogResult.OK };
                form.Controls.AddRange(new Control[] { what, with, ok });
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK || what.Text.Length == 0) return;
                int index = m_box.Text.IndexOf(what.Text, m_box.SelectionStart + m_box.SelectionLength, StringComparison.Ordinal);
                if (index < 0) index = m_box.Text.IndexOf(what.Text, StringComparison.Ordinal);
                if (index < 0) return;
                m_box.Select(index, what.Text.Length);
                if (replace) m_box.SelectedText = with.Text;
            }
        }
    }
}
