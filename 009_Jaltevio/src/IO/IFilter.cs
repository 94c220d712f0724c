using System;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// interface;фильтр файлов;
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// Произвести фильтрацию данных по указанному пути;
        /// </summary>
        /// <param name="path">Путь, который нужно фильтровать;</param>
        /// <param name="filterOptions">Параметры фильтра;</param>
        IStringCollection Filter(string path, FilterOptionEnum filterOptions);
    }

    /// <summary>
    /// Фильтер.
    /// </summary>
    [Flags]
    public enum FilterOptionEnum
    {
        /// <summary>
        /// Фильтровать файлы.
        /// </summary>
        foFiles = 0x1,
        /// <summary>
        /// Фильтровать папки.
        /// </summary>
        foFolders = 0x2,
        /// <summary>
        /// Рекурсивно проходить по дереву папок.
        /// </summary>
        foRecursive = 0x4,
    }
}
