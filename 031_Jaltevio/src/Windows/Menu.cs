/*
 * Mirrors the nodes of a CommandCenter as WinForms tool strip items. The center's NodeAdded and
 * NodeRemoved events create and remove the items, and each node's PropertyChanged updates its item
 * through the UI thread helper. A node and its item are linked both ways: the item holds the node
 * in its Tag, and the node stores the item in its Tags. Clicks and edits use this link to reach
 * CommandCenter.OnNodeSelected. Root nodes go into the ToolStrip a subclass returns from
 * MenuObject and child nodes into their parent's drop-down. FormMenu supplies a MenuStripEx, whose
 * message handling follows the static ClickThrough and SuppressHighlighting flags.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Exception = System.Exception;

namespace Jaltevio.Windows
{
  /// <summary>
  /// Implementation of an ICommandCenter
  /// </summary>
  public abstract class Menu : IMenu, ICommandCenter
  {
    private bool m_autoToolTip = false;
    private bool m_keepDropDownsEnabled = true;

    public Menu(LIString prefix)
    {
      // Create the member command center and hook its events to our own event handlers

      m_commandCenter = new CommandCenter(prefix);
      // Hooked in the constructor so that every node added through Add, including nodes from
      // templates, gets a tool strip item.
      m_commandCenter.NodeAdded += new Jaltevio.System.Collections.CollectionEventHandler(OnNodeAdded);
      m_commandCenter.NodeRemoved += new Jaltevio.System.Collections.CollectionEventHandler(OnNodeRemoved);
    }

    // ICommandCenter properties
    
    public LIString Prefix
    { get { return m_commandCenter.Prefix; } }

    // ICommandCenter methods
    
    public void Add(ICommandCollection commands)
    { m_commandCenter.Add(commands); }
    
    public void Remove(ICommandCollection commands)
    { m_commandCenter.Remove(commands); }
    
    public void Add(CommandCenter.Template template)
    {
      m_commandCenter.Add(template);

      // Scans only until the first template item flagged noRegex. Once set, the flag is not
      // cleared by this class, and it switches OnNodeAdded to pattern-based insertion.
      if (!m_hasRegex)
      {
        foreach (var item in template.Items)
        {
          if ((item.NodeOptions & CommandCenter.NodeOptionsEnum.noRegex) != 0)
          {
            m_hasRegex = true;
            break;
          }
        }
      }
    }

    public void Remove(CommandCenter.Template template)
    { m_commandCenter.Remove(template); }
    
    // Other

    public virtual ToolStrip MenuObject
    { get { return null; } }

    /// <summary>
    /// Gets the command center of the object.
    /// </summary>
    public CommandCenter CommandCenter
    { get { return m_commandCenter; } }
    
    public bool AutoToolTip
    {
      get { return m_autoToolTip; }
      set { m_autoToolTip = value; }
    }
    
    public bool KeepDropDownsEnabled
    {
      get { return m_keepDropDownsEnabled; }
      set { m_keepDropDownsEnabled = value; }
    }
   
    /// <summary>
    /// Defines whether menus should pass the click that activates them on to their command.
    /// </summary>
    public static bool ClickThrough
    {
      get { return m_clickThrough; }
      set { m_clickThrough = value; }
    }
    
    /// <summary>
    /// Defines whether menu items should be highlighted or not.
    /// </summary>
    public static bool SuppressHighlighting
    {
      get { return m_suppressHighlighting; }
      set { m_suppressHighlighting = value; }
    }
    
    // Private
    
    private void OnNodeAdded(object sender, ICollectionEventArgs e)
    {
      var node = e.Item as CommandCenter.Node;
      // A null result means the parent has no menu item to hold drop-down entries, and the node
      // then gets no tool strip item at all.
      var toolStripItems = ToolStripItems(node.Parent);
      
      if (toolStripItems != null)
      {
        ToolStripItem toolStripItem = null;
        
        // Separators get no click handler, image or tooltip, only the node in their Tag.
        if (node.Text == "-")
        {
          toolStripItem = new ToolStripSeparator();
        }
        else
        {
          var templateItem = node.Tags.Find<CommandCenter.Template.Item>();
          
          if (templateItem is CommandCenter.Template.TextBoxItem)
          {
            toolStripItem = GetToolStripItemAndHandleEvents(templateItem as CommandCenter.Template.TextBoxItem, node);
          }
          else
          {
            toolStripItem = new ToolStripMenuItem(node.Text);
            (toolStripItem as ToolStripMenuItem).ShowShortcutKeys = true;
            (toolStripItem as ToolStripMenuItem).ShortcutKeyDisplayString = ShortCutToString(node.Shortcut);
            node.ResetText = false;
          }
          
          toolStripItem.Enabled = node.Enabled;
          toolStripItem.Image = node.Bitmap;
          Toolbar.UpdateChecked(toolStripItem, node);
          
          // With the noHideDisabled option set, a disabled node's item becomes unavailable.
          // Without that option the item stays available whether enabled or not.
          toolStripItem.Available = node.Enabled || (node.NodeOptions & CommandCenter.NodeOptionsEnum.noHideDisabled) == 0;
          
          // A node's own tooltip turns off automatic tooltips; otherwise the menu-wide AutoToolTip
          // setting applies.
          if (!string.IsNullOrEmpty(node.ToolTip))
          {
            toolStripItem.AutoToolTip = false;
            toolStripItem.ToolTipText = node.ToolTip;
          }
          else
          {
            toolStripItem.AutoToolTip = m_autoToolTip;
            toolStripItem.ToolTipText = null;
          }

          // Hook the selection event of a menu item
          
          toolStripItem.Click += OnMenuItemSelected;
        }
        
        toolStripItem.Tag = node;
        
        // Under a sorted parent, the item goes before the first sibling whose text compares
        // greater, or at the end if none does. For example, with Copy and Paste present, Cut lands
        // between them, since Copy compares lower and Paste higher.
        if ((node.Parent.NodeOptions & CommandCenter.NodeOptionsEnum.noSorted) != 0)
        {
          int i = 0;
          for (; i < toolStripItems.Count; i++)
          {
            if (toolStripItems[i].Text.CompareTo(toolStripItem.Text) > 0)
            {
              toolStripItems.Insert(i, toolStripItem);
              break;
            }
          }
          if (i == toolStripItems.Count)
          {
            toolStripItems.Add(toolStripItem);
          }
        }
        else
        {
          // With pattern items present, each * in a sibling's template name is turned into .*, and
          // the new item goes before the first sibling whose pattern matches the node name. With
          // no match it ends up last. The regex is not anchored, so a pattern also matches inside
          // a longer name.
          if (m_hasRegex)
          {
            int i = 0;
            for (; i < toolStripItems.Count; i++)
            {
              var item = (toolStripItems[i].Tag as CommandCenter.Node).Tags.Find<CommandCenter.Template.Item>();
              
              if (item != null && (item.NodeOptions & CommandCenter.NodeOptionsEnum.noRegex) != 0)
              {
                if (new Regex(item.Name.Replace("*", ".*")).IsMatch(node.Name))
                  break;
              }
            }
            
            toolStripItems.Insert(i, toolStripItem);
          }
          else
          {
            toolStripItems.Add(toolStripItem);
          }
        }
        
        // Runs after every insertion because a new item can give a separator an available item
        // before it.
        ShowHideSeparators(toolStripItems);

        // Associate both items
        node.Tags.Add(toolStripItem);
        
        // Also associate the root item (if there is one)
        if (node.FirstNonRootAncester != null)
        {
          // Also stores the item of the node's first non-root ancestor; the text box Return
          // handler looks this up to close the drop-down.
          node.Tags.Add(ToolStripItem(node.FirstNonRootAncester));
        }

        // Hook novel property changes of nodes
        node.PropertyChanged += new PropertyChangedEventHandler(OnNodePropertyChanged);
      }
    }

    private void OnNodeRemoved(object sender, ICollectionEventArgs e)
    {
      var node = e.Item as CommandCenter.Node;
      var toolStripItems = ToolStripItems(node.Parent);
      
      if (toolStripItems != null)
      {
        toolStripItems.Remove(ToolStripItem(node));
        // A new delegate for the same method and target removes the handler that OnNodeAdded
        // attached.
        node.PropertyChanged -= new PropertyChangedEventHandler(OnNodePropertyChanged);
        ShowHideSeparators(ToolStripItems(node.Parent));
      }
    }

    private void OnNodePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      var toolStripItem = ToolStripItem(sender as CommandCenter.Node);
      if (toolStripItem == null)
        return;
      
      // Hands the update to the owning tool strip's UIThread helper; a node whose tags hold no
      // tool strip item is ignored.
      toolStripItem.Owner.UIThread(() => { TSOnNodePropertyChanged(sender, e); });
    }

    private void TSOnNodePropertyChanged(object sender, IPropertyChangedEventArgs e)
    {
      var node = sender as CommandCenter.Node;
      var toolStripItem = ToolStripItem(node);

      switch (e.PropertyName)
      {
        // Availability follows the same rule as in OnNodeAdded, and separators are recomputed
        // because the item may have appeared or vanished.
        case "Enabled":  toolStripItem.Enabled = node.Enabled; toolStripItem.Available = node.Enabled || (node.NodeOptions & CommandCenter.NodeOptionsEnum.noHideDisabled) == 0; ShowHideSeparators(ToolStripItems(node.Parent)); break;
        case "Checked":  Toolbar.UpdateChecked(toolStripItem, node); break;
        case "Bitmap":   toolStripItem.Image = node.Bitmap; break;
        case "Text":     toolStripItem.Text = node.Text; break;
        // An emptied tooltip sets AutoToolTip to true, not to the menu's AutoToolTip setting used
        // when the item was created.
        case "ToolTip":  if (string.IsNullOrEmpty(node.ToolTip)) { toolStripItem.AutoToolTip = true; toolStripItem.ToolTipText = null; } else { toolStripItem.AutoToolTip = false; toolStripItem.ToolTipText = node.ToolTip; } break;
        // For an item that is not a ToolStripMenuItem the cast gives null, and the resulting
        // exception is swallowed, leaving the item unchanged.
        case "Shortcut": try { (toolStripItem as ToolStripMenuItem).ShortcutKeyDisplayString = ShortCutToString(node.Shortcut); } catch { } break;
      }
    }

    /// <summary>
    /// Builds the shortcut text shown beside a menu item, modifiers first. For example,
    /// Control|Shift|S gives Ctrl+Shift+ followed by the localized string for Keys.S, and Keys.None
    /// gives an empty string.
    /// </summary>
    private string ShortCutToString(Keys key)
    {
      if (key == Keys.None)
        return "";
      else
      {
        string result = "";
        if ((key & Keys.Control) != 0)  result += "Ctrl+";
        if ((key & Keys.Alt) != 0)      result += "Alt+";
        if ((key & Keys.Shift) != 0)    result += "Shift+";
        // OR-ing F16 and F17 gives a low-byte mask, which strips the modifier flags and leaves
        // only the key code.
        result += Library.LocalizedString("Keys." + (key & (Keys.F16 | Keys.F17)).ToString());
        return result;
      }
    }

    private ToolStripItem ToolStripItem(CommandCenter.Node node)
    {
      // Takes the first ToolStripItem found in the node's tags, or null when there is none.
      var o = node.Tags.Find(typeof(ToolStripItem));
      
      if (o.Count > 0)
      {
        return o[0] as ToolStripItem;
      }
      else
      {
        return null;
      }
    }
    
    private ToolStripItemCollection ToolStripItems(CommandCenter.Node node)
    {
      // The node whose full name equals the prefix is the root and maps to the MenuObject's
      // top-level items. Any other node maps to its own menu item's drop-down, or to null when it
      // has no item or the item is not a ToolStripMenuItem.
      if (node.FullName != Prefix.Value)
      {
        var item = ToolStripItem(node) as ToolStripMenuItem;
        if (item != null)
          return item.DropDownItems;
      }
      else
      {
        return MenuObject.Items;
      }
      
      return null;
    }

    private void OnMenuItemSelected(object sender, EventArgs e)
    {
      // Exceptions from the command go to the library's exception handler instead of escaping the
      // click event.
      try
      { m_commandCenter.OnNodeSelected((sender as ToolStripItem).Tag as CommandCenter.Node); }
      catch (Exception ex)
      { Library.ExceptionHandler.HandleException(ex); }
    }

    private void OnNumericUpdownMenuItemValueChanged(object sender, EventArgs e)
    {
      try
      {
        var node = (sender as Control).Tag as CommandCenter.Node;
        // Every value change selects the node again, passing the new value in Args.
        node.Args = (sender as NumericUpDownEx).Value;
        m_commandCenter.OnNodeSelected(node);
      }
      catch (Exception ex)
      { Library.ExceptionHandler.HandleException(ex); }
    }
    
    private void OnToolStripTextBoxKeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
    {
      // Only Return commits the text: it goes into Args, the node is selected, and the drop-down
      // found in the node's tags is closed.
      if (e.KeyCode == Keys.Return)
      {
        try
        {
          var node = (sender as TextBox).Tag as CommandCenter.Node;
          node.Args = (sender as TextBox).Text;
          m_commandCenter.OnNodeSelected(node);
          var parentItem = node.Tags.Find<ToolStripDropDownItem>();
          if (parentItem != null) parentItem.HideDropDown();
        }
        catch (Exception ex)
        { Library.ExceptionHandler.HandleException(ex); }
      }
    }
    
    /// <summary>
    /// Hides each separator that has no available item between it and the previous separator, and
    /// also the last separator when nothing available follows it. Example: A, Sep1, B
    /// (unavailable), Sep2, C leaves Sep1 shown and Sep2 hidden, since B is the only item between
    /// Sep1 and Sep2.
    /// </summary>
    private void ShowHideSeparators(ToolStripItemCollection toolStripItems)
    {
      bool visible = false;
      
      ToolStripItem last = null;
      
      foreach (ToolStripItem item in toolStripItems)
      {
        if (item is ToolStripSeparator)
        {
          item.Available = visible;
          last = item;
          visible = false;
        }
        else
          visible |= item.Available;
      }
      
      if (last != null)
      {
        last.Available &= visible;
      }
    }

    private ToolStripItem GetToolStripItemAndHandleEvents(CommandCenter.Template.TextBoxItem textBoxItem, CommandCenter.Node node)
    {
      var host = Toolbar.GetToolStripItem(textBoxItem, node) as ToolStripControlHost;

      // Number fields select the node on each value change and text fields on Return; other hosted
      // controls get no handler.
      if (host.Control is NumericUpDownWithTitle)
      {
        (host.Control as NumericUpDownWithTitle).NumericUpDown.ValueChanged += OnNumericUpdownMenuItemValueChanged;
      }
      else if (host.Control is TextBoxWithTitle)
      {
        (host.Control as TextBoxWithTitle).TextBox.KeyUp += OnToolStripTextBoxKeyUp;
      }

      return host;
    }

    private CommandCenter m_commandCenter;
    private bool m_hasRegex = false;
    /// <summary>
    /// Static, so ClickThrough and SuppressHighlighting apply to every MenuStripEx at once.
    /// </summary>
    private static bool m_clickThrough = true;
    private static bool m_suppressHighlighting = false;
  }
  
  public class FormMenu : Menu, Jaltevio.System.Serialization.Xml.ISerializable
  {
    public FormMenu(LIString prefix)
      : base(prefix)
    {
      // The strip is created after the base constructor has run, so MenuObject returns null until
      // this line.
      m_menu = new MenuStripEx();
    }

    public override ToolStrip MenuObject
    { get { return m_menu; } }

    // Serialize / Deserialize
    
    public virtual void WriteXml(global::System.Xml.XmlWriter w)
    {
    }
    
    public virtual void ReadXml(global::System.Xml.XmlReader r)
    {
      
    }
    
    private MenuStripEx m_menu;
  }
  
  /// <summary>
  /// Modififies a standard menu strip, such that:
  ///   1. ClickThrough can be set to true or false 
  ///   2. SuppressHighlighting can be set to true or false
  /// </summary>
  public class MenuStripEx : MenuStrip
  {
    protected override void WndProc(ref Message m)
    {
      // With SuppressHighlighting on, mouse moves are dropped while the top-level window lacks
      // focus, so items do not light up under the mouse.
      if (Menu.SuppressHighlighting && m.Msg == WM_MOUSEMOVE && !TopLevelControl.ContainsFocus)
        return;
      
      base.WndProc(ref m);
    
      // With ClickThrough on, a click that would only activate the window (MA_ACTIVATEANDEAT) is
      // changed to MA_ACTIVATE, so the same click also reaches the menu item.
      if (Menu.ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
        m.Result = (IntPtr)MA_ACTIVATE;
    }
    
    const uint WM_MOUSEMOVE = 0x0200;
    const uint WM_MOUSEACTIVATE = 0x21;
    const uint MA_ACTIVATE = 1;
    const uint MA_ACTIVATEANDEAT = 2;
  }
  
  /// <summary>
  /// Represents a set of menu nodes to be associated with a menu.
  /// </summary>
  public class MenuTemplate : CommandCenter.Template
  {
    public MenuTemplate(LIString prefix, params Item[] items)
      : base(prefix, items)
    { }
  }
}
