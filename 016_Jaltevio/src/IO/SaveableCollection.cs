/*
 * Two collections of ISaveable items that both expose ISaveableCollection, one built on
 * StrongCollection and one on WeakCollection; Item is named as the default member of each.
 */
using System.Reflection;

namespace Jaltevio.IO
{
    [DefaultMember("Item")]
    public class SaveableCollection : Jaltevio.System.Collections.Generic.StrongCollection<ISaveable>, ISaveableCollection
    {
    }

    [DefaultMember("Item")]
    public class WeakSaveableCollection : Jaltevio.System.Collections.Generic.WeakCollection<ISaveable>, ISaveableCollection
    {
    }
}
