/*
 * Binds keyboard shortcuts to commands and saves those bindings. Commands enter through Add, which
 * groups them by name because several commands can share one. ReadXml keeps the saved pairs only
 * as strings. Apply at step 3 first records the current bindings as defaults, then clears every
 * bound shortcut and attaches the saved ones to the commands found by name. Pairs whose command is
 * not registered yet stay as strings and are written back by WriteXml.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Windows;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Lets a property grid expand this section into its members.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Shortcuts : SettingsCollectionItem, ISettingsCollectionItem
    {
        public Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> Dictionary
        {
            get
            {
                return m_shortcuts;
            }
            set
            {
                m_shortcuts = value;
            }
        }
        
        public Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> CommandsDictionary
        {
            get
            {
                return m_commands;
            }
            set
            {
                m_commands = value;
            }
        }

        // dictionary where keys are shortcuts and values are the commands bound to them;
        private Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> m_shortcuts = new Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>>();
        // dictionary where keys are commands' name and values are all commands including this name (name is not unique);
        private Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> m_commands = new Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>>();
        // contains default shortcut, as it's not stored in settings;
        private List<Tuple<string, string>> m_defaultShortcuts = new List<Tuple<string, string>>();
        //contains all the commands/shortcut prior to be applied/converted;
        private List<Tuple<string, string>> m_commandsString = new List<Tuple<string, string>>();

        #region Implementation on Serializable
        /// <summary>
        /// Writes one Shortcut element per command bound to each key, then the pairs that Apply
        /// could not resolve, so they are not lost.
        /// </summary>
        public void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Shortcuts");

            foreach(KeyValuePair<string, List<ICommand>> shortcut in m_shortcuts)
            {
                foreach (ICommand cmd in shortcut.Value)
                {
                    w.WriteStartElement("Shortcut");
                    w.WriteAttributeString("Key", shortcut.Key);
                    w.WriteAttributeString("Command", cmd.Name.Value);
                    w.WriteEndElement();
                }
            }
           
            foreach (Tuple<string,string> tupleShortcut in m_commandsString)
            {
                w.WriteStartElement("Shortcut");
                w.WriteAttributeString("Key", tupleShortcut.Item1);
                w.WriteAttributeString("Command", tupleShortcut.Item2);
                w.WriteEndElement();
            }

            // A full end tag keeps a start and end element even with no shortcuts, which ReadXml's
            // ReadStartElement and ReadEndElement pair depends on.
            w.WriteFullEndElement();
        }

        /// <summary>
        /// Replaces the pending strings with the file's pairs. The loop stops at the first node not
        /// named Shortcut, where ReadToNextSibling leaves the reader on the closing Shortcuts tag.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            m_commandsString.Clear();

            r.ReadStartElement("Shortcuts");

            while (r.Name == "Shortcut")
            {
                string key = r.GetAttribute("Key");
                string command = r.GetAttribute("Command");

                m_commandsString.Add(new Tuple<string, string>(key, command));

                r.ReadToNextSibling("Shortcut");
            }

            r.ReadEndElement();
        }
        #endregion

        #region Other implementation
        public void Apply(int step)
        {
            // Defaults are recorded before ClearDict, because that call empties m_shortcuts.
            if(step == 3)
            {
                foreach (KeyValuePair<string, List<ICommand>> shortcut in m_shortcuts)
                {
                    foreach(ICommand cmd in shortcut.Value)
                        m_defaultShortcuts.Add(new Tuple<string, string>(shortcut.Key, cmd.Name.Value));
                }

                // With nothing saved, the current bindings are left untouched.
                if (m_commandsString.Count > 0)
                {
                    ClearDict(m_shortcuts);

                    // The saved pairs are then handled in reverse of their file order.
                    m_commandsString.Reverse();

                    // The loop runs over a copy because the pair list loses entries inside it.
                    foreach (Tuple<string, string> tupleShortcut in m_commandsString.ToList())
                    {
                        List<ICommand> list;
                        if (m_commands.TryGetValue(tupleShortcut.Item2, out list))
                        {
                            // For ("Control,O", "Open") with two commands named "Open", both get a
                            // Control+O key-down event unless they already hold it, and the pair
                            // leaves the pending list.
                            InputEvent ev = StringToInputEvent(tupleShortcut.Item1);
                            foreach (ICommand cmd in list)
                            {
                                if (!cmd.InputEvents.Contains(ev))
                                    cmd.InputEvents.Add(ev);

                                m_commandsString.Remove(tupleShortcut);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes all current bindings and rebuilds them from the pairs recorded at step 3,
        /// looking commands up by name with the indexer.
        /// </summary>
        public void ResetDefault()
        {
            ClearDict(m_shortcuts);
            m_defaultShortcuts.Reverse();

            foreach (Tuple<string, string> tupleShortcut in m_defaultShortcuts)
            {
                foreach (ICommand cmd in m_commands[tupleShortcut.Item2])
                {
                    InputEvent ev = StringToInputEvent(tupleShortcut.Item1);
                    if (!cmd.InputEvents.Contains(ev))
                        cmd.InputEvents.Add(ev);
                }
            }
        }

        //Clear the dictionary of every commands' shortcut so that we don't have any conflicts;
        private void ClearDict(Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>> dict)
        {
            // Works on a copy so entries can be removed from dict while iterating.
            var dup = new Jaltevio.System.Collections.Generic.Dictionary<string, List<ICommand>>();
            foreach (KeyValuePair<string, List<ICommand>> shortcut in dict)
            {
                dup.Add(shortcut.Key, shortcut.Value);
            }

            foreach (KeyValuePair<string, List<ICommand>> shortcut in dup)
            {
                // removes any modifier (ctrl, alt, etc)
                string key = shortcut.Key.Split(',').Last();
                foreach (ICommand cmd in shortcut.Value.ToList())
                {
                    // Matches only the key name and ignores modifiers, so "Control,S" removes the
                    // first event whose key is S. First() throws if a command has no such event.
                    cmd.InputEvents.Remove(cmd.InputEvents.Where(k => k.Key.ToString() == key).First());
                }

                dict.Remove(shortcut.Key);
            }
        }

        //Convert a string to a inputEvent;
        private InputEvent StringToInputEvent(string keyCombination)
        {
            // modifiers and key are separated by commas in the xml file, the key comes last (e.g. Control,Shift,A)
            string[] keyCombinations = keyCombination.Split(',');

            // For "Control,Shift,A" the key is A and the modifiers become Control|Shift. Names
            // parse without regard to case, and an unknown name makes Enum.Parse throw.
            Keys key = (Keys)Enum.Parse(typeof(Keys), keyCombinations.Last(), true);
            Keys modifiers = Keys.None;

            for (int i = 0; i < keyCombinations.Length - 1; i++)
            {
                string str = keyCombinations[i];
                modifiers |= (Keys)Enum.Parse(typeof(Keys), str, true);
            }

            return new InputEvent(new InputState(modifiers), true, KeyEventTypeEnum.KeyDown, key);
        }
        
        /// <summary>
        /// Commands are grouped by name, which Apply and ResetDefault use to find every command a
        /// saved shortcut targets.
        /// </summary>
        public void Add(ICommand cmd)
        {
            string name = cmd.Name.Value;
            if (CommandsDictionary.ContainsKey(name))
            {
                CommandsDictionary[name].Add(cmd);
            }
            else
            {
                CommandsDictionary.Add(name, new List<ICommand>() { cmd });
            }
        }

        public void Remove(ICommand cmd)
        {
            string name = cmd.Name.Value;
            if (CommandsDictionary.ContainsKey(name))
            {
                CommandsDictionary[name].Remove(cmd);
                // An emptied list is removed so a name with no commands no longer matches in
                // Apply.
                if (CommandsDictionary[name].Count == 0)
                    CommandsDictionary.Remove(name);
            }
        }
        #endregion
    }
}
