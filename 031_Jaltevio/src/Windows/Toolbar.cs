/*
 * Shows the commands of a CommandCenter as toolbar items and sends user actions back to it.
 * Setting Prefix builds a fresh CommandCenter and hooks its NodeAdded and NodeRemoved events, so
 * adding command collections or templates creates items as a side effect. Nodes directly under the
 * prefix become buttons, separators or hosted text, number and slider controls; deeper nodes
 * become drop-down entries of a split button made from their parent. Each item keeps its node in
 * Tag and each node keeps its items in Tags, so lookups run both ways. Clicks and edits end in
 * CommandCenter.OnNodeSelected, and node property changes flow back into the items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.Commands;

namespace Jaltevio.Windows
{

/// <summary>
/// Derived from ToolStripEx.
/// Implements ICommandCenter.
/// </summary>
public class Toolbar : ToolStripEx, ICommandCenter
{
	/// <summary>
	/// Runs once, before the first Toolbar is created or any static member of Toolbar is used.
	/// </summary>
	static Toolbar()
	{ UI.One.Library.Initialize(); }

	/// <summary>
	/// Prefix must be set first: its setter creates the CommandCenter that every other member uses.
	/// The parameterless constructor passes "Toolbar" as the prefix.
	/// </summary>
	public Toolbar(LIString prefix)
	{
		Prefix = prefix;
		DisplayStyle = ToolStripItemDisplayStyle.Image;
		TextImageRelation = TextImageRelation.ImageAboveText;
		// The timer is only used when UseTimer is true; OnClick starts it, and each tick runs one
		// deferred selection after about 10 ms.
		m_timer.Interval = 10;
		m_timer.Enabled = false;
		m_timer.Tick += new EventHandler(OnTimerTick);
	}

	public Toolbar() : this(new LIString("Toolbar")) {}

	public bool UseTimer
	{ get; set; }
	
	public LIString Prefix
	{
		get { return m_commandCenter.Prefix; }
		set
		{
			// The getter reads m_commandCenter.Prefix, so it may only be used once a command
			// center exists. On the first call from the constructor the field is still null, and
			// the comparison is skipped.
			if (m_commandCenter != null) {
				// Setting the same prefix again is a no-op, so existing items and event hooks stay
				// as they are.
				if (value == Prefix) return;
			}
			// The old center is unhooked, so its later node changes no longer reach this toolbar.
			// Items it already produced stay in Items.
			if (m_commandCenter != null) {
				m_commandCenter.NodeAdded -= new CollectionEventHandler(OnNodeAdded);
				m_commandCenter.NodeRemoved -= new CollectionEventHandler(OnNodeRemoved);
			}
			m_commandCenter = new CommandCenter(value);
			m_commandCenter.NodeAdded += new CollectionEventHandler(OnNodeAdded);
			m_commandCenter.NodeRemoved += new CollectionEventHandler(OnNodeRemoved);
		}
	}

	public void Add(ICommandCollection commands)
	{ m_commandCenter.Add(commands); }

	public void Remove(ICommandCollection commands)
	{ m_commandCenter.Remove(commands); }

	public void Add(Jaltevio.Commands.CommandCenter.Template template)
	{ m_commandCenter.Add(template); }

	public void Remove(Jaltevio.Commands.CommandCenter.Template template)
	{ m_commandCenter.Remove(template); }

	public CommandCenter CommandCenter
	{ get { return m_commandCenter; } }

	/// <summary>
	/// The value is stored and applied to the items already present. Items created later in
	/// OnNodeAdded copy the stored value.
	/// </summary>
	public ToolStripItemDisplayStyle DisplayStyle
	{
		get { return m_displayStyle; }
		set
		{
			m_displayStyle = value;
			foreach (ToolStripItem item in Items) { item.DisplayStyle = value; }
		}
	}

	public TextImageRelation TextImageRelation
	{
		get { return m_textImageRelation; }
		set
		{
			m_textImageRelation = value;
			foreach (ToolStripItem item in Items) { item.TextImageRelation = value; }
		}
	}

	/// <summary>
	/// Static, so one value is shared by every Toolbar.
	/// </summary>
	public static bool ClickThrough
	{
		get { return Toolbar.m_clickThrough; }
		set { Toolbar.m_clickThrough = value; }
	}

	public static bool SuppressHighlighting
	{
		get { return Toolbar.m_suppressHighlighting; }
		set { Toolbar.m_suppressHighlighting = value; }
	}

/// <summary>
/// Gets called when a Toolbar gets the input focus.
/// </summary>
/// <param name="e">
/// An System.EventArgs containing the event data.
/// </param>
	protected override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		// Keyboard focus is passed on to the control FocusWatcher reports, when there is one,
		// instead of staying on the toolbar.
		if (FocusWatcher.FocusControl != null) {
			FocusWatcher.FocusControl.Focus();
		}
	}

	private void OnNodeAdded(object sender, ICollectionEventArgs e)
	{
		CommandCenter.Node node = e.Item as CommandCenter.Node;
		ToolStripItem toolStripItem = null;
		CommandCenter.Node parent = node.Parent;
		// Only children of the node whose FullName equals the prefix appear directly on the
		// toolbar. A top-level node with neither a bitmap nor the text "-" gets no item, though
		// its property changes are still hooked below.
		if (parent.FullName == Prefix.Value) {
			if (node.Bitmap != null || node.Text == "-") {
				if (node.Text == "-")
				{
					var toolStripSeparator = new ToolStripSeparator();
					toolStripSeparator.Tag = node;
					Items.Add(toolStripSeparator);
				}
				else
				{
					// The Template.Item stored in the node's Tags decides the kind of item. A
					// TextBoxItem yields a hosted control, and anything else yields a plain
					// button.
					CommandCenter.Template.Item item = node.Tags.Find<CommandCenter.Template.Item>();
					if (item is CommandCenter.Template.TextBoxItem) {
						toolStripItem = GetToolStripItemAndHandleEvents(item as CommandCenter.Template.TextBoxItem, node);
					}
					else {
						toolStripItem = new ToolStripButton(node.Text, node.Bitmap, new EventHandler(OnClick));
					}
					// The item is hidden only when the node is disabled and its noHideDisabled bit
					// is set. For example, Enabled false with the bit clear leaves the item
					// visible but disabled.
					toolStripItem.Available = node.Enabled || (node.NodeOptions & CommandCenter.NodeOptionsEnum.noHideDisabled) == 0;
					toolStripItem.DisplayStyle = m_displayStyle;
					toolStripItem.TextImageRelation = m_textImageRelation;
					toolStripItem.Enabled = node.Enabled;
					UpdateChecked(toolStripItem, node);
					toolStripItem.Tag = node;
					// Registering the item in the node's Tags is what lets FindTag,
					// ToolStripItem(node) and OnNodeRemoved find it later.
					node.Tags.Add(toolStripItem);
					UpdateToolTip(node, toolStripItem);
					Items.Add(toolStripItem);
				}
			}
		}
		else {
			// A deeper node whose parent is still a plain button turns that button into a split
			// button. The plain button is taken off the toolbar and out of the parent's Tags
			// first, so FindTag no longer returns it.
			ToolStripButton toolStripButton = this.FindTag<ToolStripButton>(parent);
			if (toolStripButton != null) {
				Items.Remove(toolStripButton);
				parent.Tags.Remove(toolStripButton);
				toolStripItem = new ToolStripSplitButton(parent.Text, parent.Bitmap);
				(toolStripItem as ToolStripSplitButton).ButtonClick += new EventHandler(OnSplitButtonClick);
				(toolStripItem as ToolStripSplitButton).DropDownOpening += new EventHandler(OnToolStripSplitButtonDropDownOpening);
				toolStripItem.DisplayStyle = m_displayStyle;
				toolStripItem.TextImageRelation = m_textImageRelation;
				// The split button is always enabled, whatever the parent node's Enabled state.
				toolStripItem.Enabled = true;
				toolStripItem.Tag = parent;
				parent.Tags.Add(toolStripItem);
				// The tooltip settings are copied from the replaced button, so the split button
				// shows the same tooltip.
				toolStripItem.AutoToolTip = toolStripButton.AutoToolTip;
				toolStripItem.ToolTipText = toolStripButton.ToolTipText;
				Items.Add(toolStripItem);
				ToolStripItem result = AddMenuItem(toolStripItem as ToolStripSplitButton, node);
				// Only an unchecked menu item is stored in the parent's Tags here. That stored
				// item is what OnSplitButtonClick runs when the main part of the split button is
				// clicked.
				if (result != null && result is ToolStripMenuItem && !(result as ToolStripMenuItem).Checked) {
					parent.Tags.Add(result);
				}
			}
			else {
				// If the parent already has a split button, the node is appended to its drop-down.
				// If the parent has neither kind of button, the node gets no item.
				ToolStripSplitButton toolStripSplitButton = this.FindTag<ToolStripSplitButton>(parent);
				if (toolStripSplitButton != null) {
					AddMenuItem(toolStripSplitButton, node);
				}
			}
		}

		((IPropertyChangeEvents)node).PropertyChanged += new PropertyChangedEventHandler(OnNodePropertyChanged);
	}

	/// <summary>
	/// A plain button is removed directly; otherwise the node is looked up as a drop-down entry,
	/// then as a split button, then as any other toolbar item tagged with it.
	/// </summary>
	private void OnNodeRemoved(object sender, ICollectionEventArgs e)
	{
		CommandCenter.Node node = e.Item as CommandCenter.Node;
		ToolStripButton toolStripButton = this.FindTag<ToolStripButton>(node);
		if (toolStripButton != null) {
			Items.Remove(toolStripButton);
		}
		else {
			ToolStripMenuItem toolStripMenuItem = this.FindTag<ToolStripMenuItem>(node);
			// A split button's node also holds the menu item of the child its main part runs.
			if (toolStripMenuItem != null && toolStripMenuItem.Tag == node) {
				ToolStripSplitButton toolStripSplitButton = this.FindTag<ToolStripSplitButton>(node.Parent);
				if (toolStripSplitButton != null) toolStripSplitButton.DropDownItems.Remove(toolStripMenuItem);
			}
			else {
				ToolStripSplitButton toolStripSplitButton = this.FindTag<ToolStripSplitButton>(node);
				if (toolStripSplitButton != null) Items.Remove(toolStripSplitButton);
				else {
					// Text boxes, spin boxes, sliders and separators are found by their Tag; a
					// separator's node holds no item.
					foreach (ToolStripItem item in Items) {
						// The loop breaks right after the removal, so enumeration never continues
						// over the changed Items.
						if (item.Tag == node) { Items.Remove(item); break; }
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds one drop-down entry for a node. It returns the new item, or null for a separator.
	/// </summary>
	private ToolStripItem AddMenuItem(ToolStripSplitButton tsdButton, CommandCenter.Node node)
	{
		// A separator gets no Tag and no Tags entry, so it can't be found from its node later.
		if (node.Text == "-") {
			tsdButton.DropDownItems.Add(new ToolStripSeparator());
			return null;
		}
		else {
			ToolStripItem result;
			CommandCenter.Template.Item item = node.Tags.Find<CommandCenter.Template.Item>();
			if (item is CommandCenter.Template.TextBoxItem) {
				result = GetToolStripItemAndHandleEvents(item as CommandCenter.Template.TextBoxItem, node);
			}
			else {
				ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(node.Text, node.Bitmap, new EventHandler(OnClick));
				result = toolStripMenuItem;
				toolStripMenuItem.Checked = node.Checked;
			}
			result.Enabled = node.Enabled;
			result.Tag = node;
			node.Tags.Add(result);
			// Storing the split button in the child's Tags lets the key handlers find the
			// drop-down via Find<ToolStripDropDownItem> and close it after a value is entered.
			node.Tags.Add(tsdButton);
			tsdButton.DropDownItems.Add(result);
			return result;
		}
	}

	/// <summary>
	/// Returns the first object of type T in the node's Tags, or null when there is none.
	/// </summary>
	private T FindTag<T>(CommandCenter.Node node) where T : class
	{
		ObjectCollection objectCollection = node.Tags.Find(typeof(T));
		if (objectCollection.Count > 0) {
			return objectCollection[0] as T;
		}
		else {
			return default(T);
		}
	}

	private void OnClick(object sender, EventArgs e)
	{
		// Only one node is held. With UseTimer on, a second click before the tick replaces the
		// first, and only the last node clicked is run.
		m_selectedNode = (sender as ToolStripItem).Tag as CommandCenter.Node;
		if (UseTimer) {
			m_timer.Enabled = true;
		}
		else {
			DoOnClick();
		}
	}

	private void OnTimerTick(object sender, EventArgs e)
	{
		// The timer is disabled before running, so each start produces exactly one run.
		m_timer.Enabled = false;
		DoOnClick();
	}

	private void DoOnClick()
	{
		try {
			// Exceptions from the command go to the shared handler instead of out of the event.
			// The finally block clears the held node in every case.
			m_commandCenter.OnNodeSelected(m_selectedNode);
		}
		catch (global::System.Exception exception) {
			Jaltevio.Library.ExceptionHandler.HandleException(exception);
		}
		finally {
			m_selectedNode = null;
		}
	}
		
	private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();
	private CommandCenter.Node m_selectedNode;

	private void OnSplitButtonClick(object sender, EventArgs e)
	{
		try {
			CommandCenter.Node node = (sender as ToolStripSplitButton).Tag as CommandCenter.Node;
			// The menu item held in the split button's node Tags selects the child that the main
			// part runs. Without one, a click does nothing.
			ToolStripMenuItem toolStripMenuItem = this.FindTag<ToolStripMenuItem>(node);
			if (toolStripMenuItem != null) {
				m_commandCenter.OnNodeSelected(toolStripMenuItem.Tag as CommandCenter.Node);
			}
		}
		catch (global::System.Exception exception) {
			Jaltevio.Library.ExceptionHandler.HandleException(exception);
		}
	}

	private void OnToolStripSplitButtonDropDownOpening(object sender, EventArgs e)
	{
		if ((sender as ToolStripDropDownItem).DropDownItems.Count > 0) {
			(sender as ToolStripDropDownItem).DropDownItems[0].Width += 1;
			(sender as ToolStripDropDownItem).DropDownItems[0].Width -= 1;
		}
	}

	private void OnFloatTrackbarMenuItemScroll(object sender, EventArgs e)
	{
		try {
			CommandCenter.Node node = (sender as Control).Tag as CommandCenter.Node;
			// Every scroll step passes the slider value as Args and runs the command.
			node.Args = (sender as FloatTrackbar).Value;
			m_commandCenter.OnNodeSelected(node);
		}
		catch (global::System.Exception exception)
		{
			Jaltevio.Library.ExceptionHandler.HandleException(exception);
		}
	}

	private void OnNumericUpdownMenuItemValueChanged(object sender, EventArgs e)
	{
		try {
			CommandCenter.Node node = (sender as Control).Tag as CommandCenter.Node;
			// Each value change runs the command with the new decimal value as Args.
			node.Args = (sender as NumericUpDownEx).Value;
			m_commandCenter.OnNodeSelected(node);
		}
		catch (global::System.Exception exception)
		{
			Jaltevio.Library.ExceptionHandler.HandleException(exception);
		}
	}

	private void OnNumericUpdownMenuItemKeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
	{
		try {
			CommandCenter.Node node = (sender as Control).Tag as CommandCenter.Node;
			node.Args = (sender as NumericUpDownEx).Value;
			m_commandCenter.OnNodeSelected(node);
			// After a key press the command runs again with the current value. The drop-down
			// holding the control is then closed, if the node has one.
			ToolStripDropDownItem toolStripDropDownItem = node.Tags.Find<ToolStripDropDownItem>();
			if (toolStripDropDownItem != null) toolStripDropDownItem.HideDropDown();
		}
		catch (global::System.Exception exception)
		{
			Jaltevio.Library.ExceptionHandler.HandleException(exception);
		}
	}

	private void OnToolStripTextBoxKeyUp(object sender, global::System.Windows.Forms.KeyEventArgs e)
	{
		// Only the Return key runs the command, passing the whole text as Args.
		if (e.KeyCode == Keys.Return) {
			try {
				CommandCenter.Node node = (sender as TextBox).Tag as CommandCenter.Node;
				node.Args = (sender as TextBox).Text;
				m_commandCenter.OnNodeSelected(node);
				ToolStripDropDownItem toolStripDropDownItem = node.Tags.Find<ToolStripDropDownItem>();
				if (toolStripDropDownItem != null) toolStripDropDownItem.HideDropDown();
			}
			catch (global::System.Exception exception)
			{
				Jaltevio.Library.ExceptionHandler.HandleException(exception);
			}
		}
	}

	private void OnNodePropertyChanged(object sender, IPropertyChangedEventArgs e)
	{
		CommandCenter.Node node = sender as CommandCenter.Node;
		// The first ToolStripItem in the node's Tags is updated. A node with no item ignores the
		// change.
		ToolStripItem toolStripItem = ToolStripItem(node);
		if (toolStripItem == null) return;
		switch (e.PropertyName) {
		default:
			return;
		case "Enabled":
			toolStripItem.Enabled = node.Enabled;
			// When a drop-down entry is enabled or disabled and its bitmap is the one shown on the
			// split button, the button face switches between the bitmap and its disabled form from
			// Helper.Disable. The Image.Tag comparison also matches a face that was replaced by a
			// disabled image.
			if (toolStripItem is ToolStripMenuItem && node.Bitmap != null) {
				if (toolStripItem.OwnerItem != null && (toolStripItem.OwnerItem.Image == node.Bitmap || (toolStripItem.OwnerItem.Image != null && (toolStripItem.OwnerItem.Image.Tag as Bitmap) == node.Bitmap))) {
					toolStripItem.OwnerItem.Image = node.Enabled ? node.Bitmap : Helper.Disable(node.Bitmap);
				}
			}
			toolStripItem.Available = node.Enabled || (node.NodeOptions & CommandCenter.NodeOptionsEnum.noHideDisabled) == 0;
			break;
		case "Checked":
			UpdateChecked(toolStripItem, node);
			// A checked drop-down entry with a bitmap becomes the split button's face and its
			// default action. It replaces the menu item held in the owner node's Tags, so
			// OnSplitButtonClick runs the newly checked child.
			if (toolStripItem is ToolStripMenuItem && node.Checked && node.Bitmap != null) {
				toolStripItem.OwnerItem.Image = node.Bitmap;
				CommandCenter.Node ownerNode = toolStripItem.OwnerItem.Tag as CommandCenter.Node;
				ToolStripMenuItem toolStripMenuItem = this.FindTag<ToolStripMenuItem>(ownerNode);
				if (toolStripMenuItem != null) ownerNode.Tags.Remove(toolStripMenuItem);
				ownerNode.Tags.Add(toolStripItem);
			}
			break;
		case "Bitmap":
			toolStripItem.Image = node.Bitmap;
			break;
		case "Text":
			toolStripItem.Text = node.Text;
			break;
		case "ToolTip":
			UpdateToolTip(node, toolStripItem);
			break;
		}
	}

	/// <summary>
	/// An explicit tooltip turns AutoToolTip off. With a null or empty tooltip, AutoToolTip is
	/// turned back on and ToolTipText is cleared.
	/// </summary>
	private void UpdateToolTip(CommandCenter.Node node, ToolStripItem item)
	{
		if (!string.IsNullOrEmpty(node.ToolTip))
		{
			item.AutoToolTip = false;
			item.ToolTipText = node.ToolTip;
		}
		else
		{
			item.AutoToolTip = true;
			item.ToolTipText = null;
		}
	}

	private ToolStripItem ToolStripItem(CommandCenter.Node node)
	{
		ObjectCollection objectCollection = node.Tags.Find(typeof(ToolStripItem));
		if (objectCollection.Count > 0) {
			return objectCollection[0] as ToolStripItem;
		}
		else {
			return null;
		}
	}

	/// <summary>
	/// Checks the top, bottom, left and right panels in that order. It returns the first panel
	/// whose controls contain this toolbar, or null.
	/// </summary>
	private ToolStripPanel FindPanel(ToolStripContainer toolStripContainer)
	{
		if (toolStripContainer.TopToolStripPanel.Controls.Contains(this)) return toolStripContainer.TopToolStripPanel;
		else if (toolStripContainer.BottomToolStripPanel.Controls.Contains(this)) return toolStripContainer.BottomToolStripPanel;
		else if (toolStripContainer.LeftToolStripPanel.Controls.Contains(this)) return toolStripContainer.LeftToolStripPanel;
		else if (toolStripContainer.RightToolStripPanel.Controls.Contains(this)) return toolStripContainer.RightToolStripPanel;
		else return null;
	}

	internal static void UpdateChecked(ToolStripItem toolStripItem, CommandCenter.Node node)
	{
		if (toolStripItem is ToolStripButton) {
			// A button with a BitmapChecked shows its state by swapping images instead of by its
			// Checked flag. Item types other than buttons and menu items are left unchanged.
			if (node.BitmapChecked != null) (toolStripItem as ToolStripButton).Image = node.Checked ? node.BitmapChecked : node.Bitmap;
			else (toolStripItem as ToolStripButton).Checked = node.Checked;
		}
		else if (toolStripItem is ToolStripMenuItem) {
			(toolStripItem as ToolStripMenuItem).Checked = node.Checked;
		}
	}

	/// <summary>
	/// Creates the hosted control but attaches no handlers; GetToolStripItemAndHandleEvents adds
	/// them. IsInteger chooses a number input (a slider when UseSlider is set), and otherwise a
	/// text box is made.
	/// </summary>
	internal static ToolStripItem GetToolStripItem(CommandCenter.Template.TextBoxItem textBoxItem, CommandCenter.Node node)
	{
		ToolStripControlHost toolStripControlHost;
		if (textBoxItem.IsInteger) {
			if (textBoxItem.UseSlider) {
				FloatTrackbar floatTrackbar = new FloatTrackbar();
				toolStripControlHost = new ToolStripControlHost(floatTrackbar);
				// Each setting is applied only when given. The bounds are set before the default
				// value, so the default is checked against the configured range; NumericUpDown
				// rejects a value outside its range with an exception.
				if (textBoxItem.Minimum != null) floatTrackbar.Minimum = Convert.ToDouble(textBoxItem.Minimum);
				if (textBoxItem.Maximum != null) floatTrackbar.Maximum = Convert.ToDouble(textBoxItem.Maximum);
				if (textBoxItem.Increment != null) floatTrackbar.SmallChange = Convert.ToDouble(textBoxItem.Increment);
				if (textBoxItem.DefaultValue != null) floatTrackbar.Value = Convert.ToDouble(textBoxItem.DefaultValue);
				// The node goes in the inner control's Tag, not the host's, because the handlers
				// read Tag from the control that raised the event.
				floatTrackbar.Tag = node;
			}
			else {
				NumericUpDownWithTitle numericUpDownWithTitle = new NumericUpDownWithTitle(node.Text, textBoxItem.TextBoxWidth);
				toolStripControlHost = new ToolStripControlHost(numericUpDownWithTitle);
				if (textBoxItem.Minimum != null) numericUpDownWithTitle.NumericUpDown.Minimum = Convert.ToDecimal(textBoxItem.Minimum);
				if (textBoxItem.Maximum != null) numericUpDownWithTitle.NumericUpDown.Maximum = Convert.ToDecimal(textBoxItem.Maximum);
				if (textBoxItem.Increment != null) numericUpDownWithTitle.NumericUpDown.Increment = Convert.ToDecimal(textBoxItem.Increment);
				if (textBoxItem.DefaultValue != null) numericUpDownWithTitle.NumericUpDown.Value = Convert.ToDecimal(textBoxItem.DefaultValue);
				numericUpDownWithTitle.NumericUpDown.Tag = node;
			}
		}
		else {
			TextBoxWithTitle textBoxWithTitle = new TextBoxWithTitle(node.Text, textBoxItem.TextBoxWidth);
			toolStripControlHost = new ToolStripControlHost(textBoxWithTitle);
			// A text default must be a string, or the cast throws.
			if (textBoxItem.DefaultValue != null) textBoxWithTitle.TextBox.Text = (string)textBoxItem.DefaultValue;
			textBoxWithTitle.TextBox.Tag = node;
		}
		toolStripControlHost.Image = node.Bitmap;
		return toolStripControlHost;
	}

	private ToolStripItem GetToolStripItemAndHandleEvents(CommandCenter.Template.TextBoxItem textBoxItem, CommandCenter.Node node)
	{
		// Adds to GetToolStripItem the event handlers that match the created control's type.
		ToolStripControlHost toolStripControlHost = GetToolStripItem(textBoxItem, node) as ToolStripControlHost;
		if (toolStripControlHost.Control is FloatTrackbar) {
			(toolStripControlHost.Control as FloatTrackbar).Scroll += new EventHandler(OnFloatTrackbarMenuItemScroll);
		}
		else if (toolStripControlHost.Control is NumericUpDownWithTitle) {
			(toolStripControlHost.Control as NumericUpDownWithTitle).NumericUpDown.ValueChanged += new EventHandler(OnNumericUpdownMenuItemValueChanged);
			(toolStripControlHost.Control as NumericUpDownWithTitle).NumericUpDown.KeyUp += new KeyEventHandler(OnNumericUpdownMenuItemKeyUp);
		}
		else if (toolStripControlHost.Control is TextBoxWithTitle) {
			(toolStripControlHost.Control as TextBoxWithTitle).TextBox.KeyUp += new KeyEventHandler(OnToolStripTextBoxKeyUp);
		}
		return toolStripControlHost;
	}

	private CommandCenter m_commandCenter;
	private ToolStripItemDisplayStyle m_displayStyle;
	private TextImageRelation m_textImageRelation;
	private static bool m_clickThrough = true;
	private static bool m_suppressHighlighting = false;
}
}
