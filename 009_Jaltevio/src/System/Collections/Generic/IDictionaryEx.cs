using System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.System.Collections.Generic
{
    /// <summary>
    ///  Обобщенный интерфейс коллекции сопоставлений ключей с соответствующими им значениями.
    /// </summary>
    /// <typeparam name="K">Тип ключа.</typeparam>
    /// <typeparam name="V">Типа значения.</typeparam>
    public interface IDictionaryEx<K, V> : global::System.Collections.Generic.IDictionary<K, V>, ISerializable
    {
        /// <summary>
        ///  Возвращает значение по индексу.
        /// </summary>
        /// <value>Значение.</value>
        V this[uint index] { get; }
        /// <summary>
        ///  Возвращает количество пар ключ-значение, содержащихся в объекте <see cref="IDictionaryEx{K,V}" />.
        /// </summary>
        /// <value>Количество пар ключ-значение, содержащихся в объекте <see cref="IDictionaryEx{K,V}" />. </value>
        int Count { get; }
        /// <summary>
        ///  Получает или задает имя корневого узла.
        /// </summary>
        /// <value>Имя корневого узла.</value>
        string KeyName { get; set; }
        /// <summary>
        ///  Получает или задает имя списка объектов в xml-документе.
        /// </summary>
        /// <value>Имя списка объектов в xml-докдумент.</value>
        string ItemName { get; set; }
        /// <summary>
        ///  Получает или задает имя списка элементов в xml-документе.
        /// </summary>
        /// <value>Имя списка элементов в xml-документе..</value>
        string ItemsName { get; set; }
    }
}
