namespace Jaltevio.System.Localization
{
    public partial class TranslationRequestedEventArgs
    {
        private string m_text;
        private string m_translation;
        private bool m_translated;

        /// <summary>
        /// Asks for the translation of a text.
        /// </summary>
        public TranslationRequestedEventArgs(string text)
        {
            m_text = text;
        }

        /// <summary>
        /// Fixed at construction; only Translation and Translated can be set afterwards.
        /// </summary>
        public virtual string Text
        {
            get { return m_text; }
        }

        public virtual string Translation
        {
            get { return m_translation; }
            set { m_translation = value; }
        }

        /// <summary>
        /// Held apart from Translation, so a null Translation can still be marked as translated.
        /// </summary>
        public virtual bool Translated
        {
            get { return m_translated; }
            set { m_translated = value; }
        }
    }
}
