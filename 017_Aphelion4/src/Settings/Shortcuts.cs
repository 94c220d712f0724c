/*
 * Binds keyboard shortcuts to commands, where a shortcut is a comma-separated string of Keys names
 * such as "Control,Shift,S". Add and Remove group commands by name in CommandsDictionary, and
 * Dictionary maps key strings to the commands that hold them. ReadXml only records the saved key
 * and command-name pairs. Apply at step 3 first remembers the current bindings as defaults and
 * clears them from the commands, then adds an input event to each command whose name matches a
 * saved pair. Saved pairs with no matching command stay listed, and WriteXml writes them back
 * after the current bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Resources;
using System.ComponentModel;
using System.Xml;

using Jaltevio.Images;
using Jaltevio.System;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Xml;
using Jaltevio.IO;

using AP4 = Aphelion4;

using Jaltevio.Windows;

namespace Aphelion4.Settings
{
    /// <summary>
    /// Contains keyboard shortcuts
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Shortcuts : SettingsCollectionItem, ISettingsCollectionItem
    {
        #region Local Vars

        Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> m_shortcuts = new Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>>();
        Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> m_commands = new Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>>();
        /// <summary>
        /// Filled by Apply step 3 from the bindings in m_shortcuts before they are cleared;
        /// ResetDefault replays them.
        /// </summary>
        List<Tuple<string, string>> m_defaultShortcuts = new List<Tuple<string, string>>();
        /// <summary>
        /// Key and command-name pairs from the file that have not yet been applied to a command.
        /// </summary>
        List<Tuple<string, string>> m_commandsString= new List<Tuple<string, string>>();

        #endregion

        #region Properties
        public Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> Dictionary
        {
            get => m_shortcuts;
            set => m_shortcuts = value;
        }
        public Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> CommandsDictionary
        {
            get => m_commands;
            set => m_commands = value;
        }
        #endregion
        
        #region File Interaction
        public new void WriteXml(XmlWriter w)
        {
            w.WriteStartElement("Shortcuts");

            foreach (var pair in m_shortcuts)
            {
                foreach (var command in pair.Value)
                {
                    w.WriteStartElement("Shortcut");
                    w.WriteAttributeString("Key", pair.Key);
                    w.WriteAttributeString("Command", command.Name.Value);
                    w.WriteEndElement();
                }
                
            }
			foreach (var shortcut in m_commandsString)
			{
				w.WriteStartElement("Shortcut");
				w.WriteAttributeString("Key", shortcut.Item1);
				w.WriteAttributeString("Command", shortcut.Item2);
				w.WriteEndElement();
			}
            w.WriteFullEndElement();
        }
        public new void ReadXml(XmlReader r)
        {
            // Cleared so that reading again replaces the pending pairs instead of appending to
            // them.
            m_commandsString.Clear();
            r.ReadStartElement("Shortcuts");
            // When no Shortcut follows, ReadToNextSibling leaves the reader on the Shortcuts end
            // tag, which ends the loop before ReadEndElement.
            while(r.Name == "Shortcut")
            {
                var key = r.GetAttribute("Key");
                var command = r.GetAttribute("Command");

                m_commandsString.Add(new Tuple<string, string>(key, command));

                r.ReadToNextSibling("Shortcut");
            }
            r.ReadEndElement();
        }
        #endregion

        #region Processing
        public new void Apply(int step)
        {
            if(step == 3)
            {
                foreach (var pair in m_shortcuts)
                {
                    foreach (var command in pair.Value)
                    {
						m_defaultShortcuts.Add(new Tuple<string, string>(pair.Key, command.Name.Value));
                    }
                }

                // With nothing saved, the current bindings are left as they are.
                if(m_commandsString.Count > 0)
                {
                    ClearDict(m_shortcuts);

					m_commandsString.Reverse();
					// Iterates a copy because matched pairs are removed from m_commandsString
					// inside the loop; pairs whose command name is unknown remain.
					foreach (var item in m_commandsString.ToList())
					{
						List<Jaltevio.Commands.ICommand> commands;
						if (m_commands.TryGetValue(item.Item2, out commands))
						{
							// Enum.Parse throws ArgumentException if a saved key name is not a
							// Keys member.
							var key = StringToInputEvent(item.Item1);
							foreach (var t in commands)
							{
                                // Skips the add when InputEvents already contains an equal event.
                                if(!t.InputEvents.Contains(key))
								    t.InputEvents.Add(key);
								m_commandsString.Remove(item);
							}
						}
					}
				}
            }
        }

        public void ResetDefault()
        {
            ClearDict(m_shortcuts);

            m_defaultShortcuts.Reverse();
            foreach (var item in m_defaultShortcuts)
            {
                // The indexer throws KeyNotFoundException when a default's command name is no
                // longer in CommandsDictionary, for example after Remove dropped the last command
                // with that name.
                var commands = m_commands[item.Item2];
                foreach (var cmd in commands)
                {
                    var key = StringToInputEvent(item.Item1);
                    if(!cmd.InputEvents.Contains(key))
                        cmd.InputEvents.Add(key);
                }
            }
        }

        void ClearDict(Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> dict)
        {
            Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> di = new Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>>();
            
            // Copied first because entries of dict are removed inside the loop.
            foreach(var key in dict)
                di.Add(key.Key, key.Value);

            foreach (var pair in di)
            {
                // For "Control,Shift,S", t is "S"; the event is matched by key alone, so the
                // command's first S event is removed whatever its modifiers.
                string t = pair.Key.Split(',').Last();
                foreach (var command in pair.Value.ToList())
                {
                    // First throws InvalidOperationException if the command has no event with that
                    // key.
                    command.InputEvents.Remove(command.InputEvents.Where(k => k.Key.ToString() == t).First());
                }
                dict.Remove(pair.Key);
            }
        }

        InputEvent StringToInputEvent(string keyCombination)
        {
            string[] split = keyCombination.Split(',');
            var key = (Keys)Enum.Parse(typeof(Keys), split.Last(), true);
            var mods = Keys.None;
            // Every part before the last is OR-ed in as a modifier, so "Control,Shift,S" gives key
            // S with Control | Shift; names are matched case-insensitively.
            for (int i = 0; i < split.Length - 1; i++)
            {
                mods |= (Keys)Enum.Parse(typeof(Keys), split[i], true);
            }
            return new InputEvent(new InputState(mods), true, KeyEventTypeEnum.ketDown, key);
        }

        #endregion

        #region Construction
        public Shortcuts(): base()
        {

        }
        #endregion

        public void Add(Jaltevio.Commands.ICommand cmd)
        {
            var val = cmd.Name.Value;
            if (CommandsDictionary.ContainsKey(val))
                CommandsDictionary[val].Add(cmd);
            else
                CommandsDictionary.Add(val, new List<Jaltevio.Commands.ICommand> { cmd });
        }

        public void Remove(Jaltevio.Commands.ICommand cmd)
        {
            var val = cmd.Name.Value;
            if (CommandsDictionary.ContainsKey(val))
            {
                CommandsDictionary[val].Remove(cmd);
                // Empty lists are dropped so that the name no longer appears as a key.
                if (CommandsDictionary[val].Count == 0)
                    CommandsDictionary.Remove(val);
            }
        }
    }
}
