using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Commands
{
    /// <summary>
    ///  Координатор комманд.
    /// </summary>
    public interface ICommandCenter
    {
        /// <summary>
        ///  Префикс контроллера команд.
        /// </summary>
        /// <value>Префикс.</value>
        LIString Prefix { get; }

        /// <summary>
        ///  Добавить команды в координатор.
        /// </summary>
        /// <param name="commands">Команды.</param>
        void Add(ICommandCollection commands);

        /// <summary>
        ///  Удалить команды из координатора.
        /// </summary>
        /// <param name="commands">Команды.</param>
        void Remove(ICommandCollection commands);
        /// <summary>
        ///  Добавить команды в координатор.
        /// </summary>
        /// <param name="template">Шаблон.</param>
        void Add(CommandCenter.Template template);

        /// <summary>
        ///  Удалить команды из координатора.
        /// </summary>
        /// <param name="template">Шаблон.</param>
        void Remove(CommandCenter.Template template);
    }
}
