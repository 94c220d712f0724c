namespace Jaltevio.HelpUtilities.Checkers
{
    /// <summary>
    /// The three Verify overloads share the same first four arguments, and each one adds trailing
    /// arguments to the one before it. The key and text pair appears only in the two longer
    /// overloads.
    /// </summary>
    public interface IChecker
    {
        /// <summary>
        /// Выполняет проверку.
        /// </summary>
        /// <param name="assemblyName">Имя сборки.</param>
        /// <param name="match">Полное имя класса.</param>
        /// <param name="nameSearch">Атрибут Name элемента SearchPath секции SearchPaths проекта.
        /// Данный параметр нужен для корректного перехода к DiffGram'ам XML-файлов.</param>
        /// <param name="nameReplace">Атрибут Name элемента SearchPath секции SearchPaths проекта.
        /// Данный параметр нужен для выполнения операции File.Copy.</param>
        void Verify(string assemblyName, string match, string nameSearch, string nameReplace);

        /// <summary>
        /// Выполняет проверку.
        /// </summary>
        /// <param name="assemblyName">Имя сборки.</param>
        /// <param name="match">Полное имя класса.</param>
        /// <param name="nameSearch">Атрибут Name элемента SearchPath секции SearchPaths проекта.
        /// Данный параметр нужен для корректного перехода к DiffGram'ам XML-файлов.</param>
        /// <param name="nameReplace">Атрибут Name элемента SearchPath секции SearchPaths проекта.
        /// Данный параметр нужен для выполнения операции File.Copy.</param>
        void Verify(string assemblyName, string match, string nameSearch, string nameReplace, 
            string key, string text);

        /// <summary>
        /// This overload takes the same six arguments as the previous one, plus the clear flag.
        /// Callers that need the flag must supply key and text as well.
        /// </summary>
        void Verify(string assemblyName, string match, string nameSearch, string nameReplace,
            string key, string text, bool clear);
    }
}
