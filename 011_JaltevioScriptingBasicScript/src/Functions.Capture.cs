/*
 * Exposes capture devices, device controls, the output window, macro shortcuts, object sets, image
 * view display settings and serial ports to Basic scripts as static functions. Devices are
 * resolved by name through GetDevice, which first tries the device list's own indexer and then
 * falls back to matching default-language names. Camera parameters go through GetControl, and
 * composite controls are treated as one value per channel. Serial ports are discovered once, on
 * the first GetPort call, and kept in the shared m_serialPorts dictionary, so every COM function
 * reuses the same SerialPort objects. Live, Stop and grab-and-wait act on the capture tool's
 * current device, so they set that device before issuing a command.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using Jaltevio.Drawing;
using Jaltevio.Images;
using Jaltevio.Images.Capture;
using Jaltevio.Math;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;
using Aphelion4.Activities;
using Aphelion4.Scripting;
using Object = System.Object;
using Exception = System.Exception;

namespace Jaltevio.Scripting.BasicScript
{
    public partial class Functions
    {
        #region Public Methods

        #region Frame Grabbers
        
        /// <summary>Grabs the specified device continuously.</summary>
        public static void AphFGStartGrab(string deviceName)
        {
            // The Live command belongs to the capture tool rather than to the camera, so the named
            // device is made current first. GetDevice throws when no device matches either its
            // name or its default-language name.
            Aphelion4.Application.CaptureTool.CurrentDevice = GetDevice(deviceName);
            // When the command is disabled, the call returns without an error and leaves grabbing
            // unchanged.
            if (Aphelion4.Application.CaptureTool.Commands.Live.Enabled)
            {
                Aphelion4.Application.CaptureTool.Commands.Live.Execute();
            }
        }

        /// <summary>Stops grabbing the specified device.</summary>
        public static void AphFGFreeze(string deviceName)
        {
            // Stop is issued the same way as Live: select the device, then execute the command
            // only if it is enabled.
            Aphelion4.Application.CaptureTool.CurrentDevice = GetDevice(deviceName);
            if (Aphelion4.Application.CaptureTool.Commands.Stop.Enabled)
            {
                Aphelion4.Application.CaptureTool.Commands.Stop.Execute();
            }
        }

        /// <summary>Gets the current frame from the specified device.</summary>
        public static void AphFGGetFrame(IImage outImage, string deviceName, int unused)
        {
            // Find returns null when the device has no video camera facet. In that case, or when
            // the camera is not grabbing or outImage is null, nothing is copied and outImage keeps
            // its previous content. The third parameter is ignored.
            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            if (camera != null && camera.Grabbing && outImage != null)
            {
                // The snapped frame is copied into the caller's image, so the caller supplies the
                // output image and keeps ownership of it.
                Jaltevio.Images.Utility.Functions.Copy(camera.Snap(), outImage);
            }
        }

        /// <summary>Gets the current frame from the specified device.</summary>
        public static void AphFGGetFrame(IImage outImage, string deviceName)
        {
            // Passes 1 only to fill the ignored third parameter.
            AphFGGetFrame(outImage, deviceName, 1);
        }

        /// <summary>Acquires an image using the specified camera.</summary>
        public static void AphImgSnap(IImage outImage, string deviceName, int nFrames)
        {
	        /* Acquire an image from the specified camera.

	           outImage			The image.

	           deviceName		The name of the device (frame grabber) to acquire from.

               nFrames          The number of frames to acquire and average from.
		     */

            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // PropertyRestore receives the camera's Grabbing property and the value true for the
            // length of the block. Disposing it at the end of the using statement runs its restore
            // step even if an acquisition call throws.
            using (new PropertyRestore(camera, "Grabbing", true))
            {
                // Counts of zero or below are clamped to 1 and take the single-frame path. For
                // example, nFrames = -3 gives one plain snap.
                nFrames = global::System.Math.Max(1, nFrames);
                // A single frame needs no accumulator, so it reuses AphFGGetFrame, which looks the
                // device up again by name.
                if (nFrames == 1)
                {
                    AphFGGetFrame(outImage, deviceName, nFrames);
                }
                else if (camera != null && camera.Grabbing && outImage != null)
                {
                    // Create an image with a superior numeric type
                    Image averageImage = new Image();
                    // The first snap seeds the accumulator, so the loop below adds only nFrames -
                    // 1 further frames.
                    Jaltevio.Images.Utility.Functions.Copy(camera.Snap(), averageImage);
                    // The accumulator is switched to the type returned by SuperNumericType so that
                    // the running sum can exceed the source range. For example, four 8-bit frames
                    // at 200 sum to 800, which does not fit in 255.
                    averageImage.Format.NumericType = Jaltevio.System.Helper.SuperNumericType(averageImage.Format.NumericType);
                    for (int i = 1; i < nFrames; ++i)
                    {
                        // averageImage is both an input and the output, so each new frame is added
                        // into the running sum in place.
                        Jaltevio.Images.Arithmetic.Functions.Add(averageImage, camera.Snap(), averageImage, true);
                    }

                    // The sum is divided by the frame count straight into outImage. Continuing the
                    // example, 800 / 4 gives back 200.
                    Jaltevio.Images.Arithmetic.Functions.Divide(averageImage, nFrames, outImage);
                }
            }            
        }

        /// <summary>Acquires an image using the specified camera.</summary>
        public static void AphImgSnap(IImage outImage, string deviceName)
        {
            // Without a frame count, one frame is snapped with no averaging.
            AphImgSnap(outImage, deviceName, 1);
        }

        /// <summary>Acquires an image using the specified camera.</summary>
        public static void AphImgGrab(IImage outImage, string deviceName, int unused)
        {
            // Starts live grabbing and then blocks the script until grabbing is stopped. The third
            // parameter is ignored.
            AphFGStartGrab(deviceName);

            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // Stop stays enabled while grabbing runs, so the loop waits until something else stops
            // the grab, for example the user or another script calling AphFGFreeze. DoEvents keeps
            // the application's UI responsive in the meantime. If Stop never becomes disabled,
            // this call does not return.
            while (Aphelion4.Application.CaptureTool.Commands.Stop.Enabled)
            {
                Aphelion4.Application.DoEvents();
            }
            // The frame is taken after grabbing has stopped.
            Jaltevio.Images.Utility.Functions.Copy(camera.Snap(), outImage);
        }

        /// <summary>Gets a parameter of the specified device.</summary>
        public static string AphFGGetParameter(string deviceName, string parameterName)
        {
            // Get the control, using either the predefined name...
            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // GetControl first matches the control's default-language name and then falls back to
            // the dictionary key.
            IDeviceControl control = GetControl(camera.Mode.Controls, parameterName);
            // A composite control holds one sub-value per channel. The values are joined by single
            // spaces; for example, channels 1.5, 2 and 3 give "1.5 2 3".
            if (control is ICompositeDeviceControl)
            {
                // Return a space separated list of values if this is a multichannel control
                string result = "";
                foreach (IExtendedProperty channel in (ICompositeDeviceControl)control)
                {
                    result += channel.Value.ToString() + " ";
                }
                // Trim drops the space left after the last channel.
                return result.Trim();
            }
            else
            {
                // Return unique value
                return control.Value.ToString();
            }
        }

        /// <summary>Gets a parameter of the specified device.</summary>
        public static string Aph4FGGetParameter(string deviceName, string parameterName, int index)
        {
            // Get the control, using either the predefined name...
            IVideoCamera Camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // Reads one channel by index. Composite controls accept indices 0 to Count - 1, and
            // single-valued controls accept only 0.
            IDeviceControl Control = GetControl(Camera.Mode.Controls, parameterName);
            if (Control is ICompositeDeviceControl)
            {
                // Multichannel controls have a subcontrol for each channel            
                ICompositeDeviceControl compositeControl = Control as ICompositeDeviceControl;
                // An index out of range on a composite control skips to the exception at the end.
                if (index >= 0 && index < compositeControl.Count)
                {
                    return compositeControl[index].Value.ToString();
                }
            }
            else if (index == 0)
            {
                // Index 0 on a single-valued control gives the same text as AphFGGetParameter. Any
                // other index falls through to the throw.
                return AphFGGetParameter(deviceName, parameterName);
            }
            // Reached for every index that neither branch accepted.
            throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid index '{0}'"), index));
        }

        /// <summary>Sets a parameter for the specified device.</summary>
        public static void AphFGSetParameter(string deviceName, string parameterName, string value)
        {
            // Get the control, using either the predefined name...
            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // Same lookup as AphFGGetParameter; the value text is then converted to each control's
            // current value type.
            IDeviceControl control = GetControl(camera.Mode.Controls, parameterName);
            if (control is ICompositeDeviceControl)
            {
                // Multichannel controls have a subcontrol for each channel            
                ICompositeDeviceControl compositeControl = control as ICompositeDeviceControl;
                
                // Remove excess spaces
                value = value.Trim();
                // The loop collapses runs of spaces until the length stops changing. For example,
                // "1    2" becomes "1  2" and then "1 2", so Split yields no empty entries.
                int previousLength;
                do
                {
                    previousLength = value.Length;
                    value = value.Replace("  ", " ");
                }
                while (value.Length != previousLength);

                // Extra values beyond the channel count are ignored, and missing values leave the
                // remaining channels untouched. For example, "10 20" on a three-channel control
                // sets only channels 0 and 1.
                string[] channels = value.Split(' ');
                for (int i = 0; i < global::System.Math.Min(channels.Length, compositeControl.Count); ++i)
                {
                    // Convert.ChangeType parses the text into the runtime type of the channel's
                    // current value using the current culture. Text that does not parse throws,
                    // and channels earlier in the loop stay already changed.
                    compositeControl[i].Value = Convert.ChangeType(channels[i], compositeControl[i].Value.GetType());
                }
            }
            else
            {
                // A single-valued control receives the whole trimmed-or-not text converted to its
                // current value type.
                control.Value = Convert.ChangeType(value, control.Value.GetType());
            }
        }

        /// <summary>Sets a parameter of the specified device.</summary>
        public static void Aph4FGSetParameter(string deviceName, string parameterName, int index, string value)
        {
            // Get the control, using either the predefined name...
            IVideoCamera Camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // Sets one channel by index, under the same index rules as Aph4FGGetParameter.
            IDeviceControl Control = GetControl(Camera.Mode.Controls, parameterName);
            if (Control is ICompositeDeviceControl)
            {
                // Multichannel controls have a subcontrol for each channel            
                ICompositeDeviceControl compositeControl = Control as ICompositeDeviceControl;
                if (index >= 0 && index < compositeControl.Count)
                {
                    // Only the addressed channel changes; the other channels keep their values.
                    compositeControl[index].Value = Convert.ChangeType(value, compositeControl[index].Value.GetType());
                    return;
                }
            }
            else if (index == 0)
            {
                // Index 0 on a single-valued control delegates to AphFGSetParameter, which
                // performs the lookup again.
                AphFGSetParameter(deviceName, parameterName, value);
                return;
            }
            // Reached when the index matched neither a channel nor the single-value case.
            throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid index '{0}'"), index));
        }

        /// <summary>Gets the value of gain on the specified channel.</summary>
        public static float AphGain(string deviceName, int channel)
        {
            // The control is looked up under the name "Gain". float.Parse uses the current
            // culture, as ToString does in AphSetGain, so a read followed by a write round-trips
            // under one culture.
            return float.Parse(Aph4FGGetParameter(deviceName, "Gain", channel));
        }

        /// <summary>Sets the value of gain on the specified channel.</summary>
        public static void AphSetGain(string deviceName, int channel, float value)
        {
            // The float is formatted with the current culture and parsed back by
            // Convert.ChangeType into the control's own value type.
            Aph4FGSetParameter(deviceName, "Gain", channel, value.ToString());
        }

        /// <summary>Gets the value of offset on the specified channel.</summary>
        public static float AphOffset(string deviceName, int channel)
        {            
            // Same path as AphGain, using the control named "Offset".
            return float.Parse(Aph4FGGetParameter(deviceName, "Offset", channel));
        }

        /// <summary>Sets the value of offset on the specified channel.</summary>
        public static void AphSetOffset(string deviceName, int channel, float value)
        {
            // Same path as AphSetGain, using the control named "Offset".
            Aph4FGSetParameter(deviceName, "Offset", channel, value.ToString());
        }

        /// <summary>Sets the current mode of the specified device. </summary>
        public static void AphSetCamera(string deviceName, string modeName)
        {
            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            // PropertyRestore receives the camera's Open property and the value true around the
            // mode change. The mode is looked up in AvailableModes by the given name.
            using (new PropertyRestore(camera, "Open", true))
            {
                camera.Mode = camera.AvailableModes[modeName];
            }
        }

        /// <summary>Gets the modename of the specified device.</summary>
        public static string AphCurrentCamera(string deviceName)
        {
            // Returns the localized name of the current mode object, taken from its extended
            // properties.
            return ExtendedPropertiesHelper.Name[GetDevice(deviceName).Facets.Find<IVideoCamera>().Mode].LocalizedString;
        }

        /// <summary>Gets a list of names for the modes the specified device supports.</summary>
        public static int AphCameraList(string deviceName, out string[] names)
        {
            // Collects the localized text of each mode key and returns it through names. The
            // return value is the count, so a camera with two modes returns 2.
            IVideoCamera camera = GetDevice(deviceName).Facets.Find<IVideoCamera>();
            List<string> modeNames = new List<string>();
            foreach (LIString name in camera.AvailableModes.Keys)
            {
                modeNames.Add(name.LocalizedString);
            }
            names = modeNames.ToArray();
            return names.Length;
        }

        /// <summary>Gets the list of acquisition camera available on the system</summary>
        public static int AphAcquisitionList(out string[] names)
        {
            // Scans the global device list and keeps only devices that have a video camera facet.
            // Their localized names are returned with the count.
            List<string> cameraNames = new List<string>();
            foreach (IDevice device in Jaltevio.System.Globals.Devices)
            {
                if (device.Facets.Find<IVideoCamera>() != null)
                {
                    cameraNames.Add(device.Name.LocalizedString);
                }
            }
            names = cameraNames.ToArray();
            return names.Length;
        }

        /// <summary>
        /// If the indexer throws for any reason, the fallback compares deviceName with each
        /// device's default-language name, so a name written in the default language still resolves
        /// under another UI language. The first match wins. If nothing matches, throw; rethrows the
        /// indexer's original exception with its stack trace intact.
        /// </summary>
        private static IDevice GetDevice(string deviceName)
        {            
            try
            {
                return Jaltevio.System.Globals.Devices[deviceName];
            }
            catch (Exception)
            {
                // If a device name is not found, do a localization-insensitive search
                foreach (IDevice device in Jaltevio.System.Globals.Devices)
                {
                    // The comparison is an exact, case-sensitive string match.
                    if (device.Name.DefaultLocalizedString == deviceName)
                    {
                        return device;
                    }
                }
                // Not found: throw an exception
                throw;
            }
        }

        /// <summary>
        /// A linear scan prefers a control whose default-language name equals the argument and
        /// returns the first such control.
        /// </summary>
        private static IDeviceControl GetControl(IDeviceControlDictionary controls, string defaultLocalizedName)
        {
            foreach (IDeviceControl control in controls.Values)
            {
                if (control.Name.DefaultLocalizedString == defaultLocalizedName)
                {
                    return control;
                }

            }
            // With no name match, the dictionary key lookup decides the result, and it fails in
            // whatever way the dictionary fails on an unknown key.
            return controls[defaultLocalizedName];
        }

        #endregion Frame Grabbers

        #region Output Window

        /// <summary>Writes the given value to the Aphelion output window.  A "newline" is appended to the text.</summary>
        public static void AphInfoWrite(Object value)
        {
            // value.ToString() runs first, so a null value throws before anything is written. The
            // "\r\n" puts each call on its own line.
            Aphelion4.Application.Activities.Find<Developer>().OutputView.Write(value.ToString() + "\r\n");
        }

        /// <summary>Returns the contents of the Aphelion output window.</summary>
        public static string AphInfoRead()
        {
            // Returns the raw text box content, including the line breaks added by AphInfoWrite.
            return Aphelion4.Application.Activities.Find<Developer>().OutputView.TextBox.Text;
        }

        /// <summary>Clears the current contents of the Aphelion output window.</summary>
        public static void AphInfoClear()
        {
            // Clearing the text box empties what AphInfoRead returns afterward.
            Aphelion4.Application.Activities.Find<Developer>().OutputView.TextBox.Text = "";
        }


        #endregion Output Window

        #region Macros

        /// <summary>Open the given file in the environment's Visual Basic editor.</summary>
        public static void AphOpenMacro(string fileName)
        {
            // Hands the file to the application's project.
            Aphelion4.Application.Project.OpenFile(fileName);
        }

        /// <summary>Runs the given file in the environment's scripting language module.</summary>
        public static int AphRunMacro(string fileName)
        {
            Exception exception;
            // The helper reports failure through the out parameter instead of throwing. It is
            // rethrown here so a failing macro stops the calling script, and the result is
            // returned only on success.
            int result = Aphelion4.Scripting.Helper.AphRunMacro(fileName, out exception);
            if (exception != null)
            {
                throw exception;
            }
            return result;
        }

        public static void Aph4AllowNonModalDialogs(bool value)
        {
            // Sets a static flag on the scripting helper, so it stays in effect for later calls
            // until it is changed again.
            Aphelion4.Scripting.Helper.AllowNonModalDialogs = value; 
        }

        public static int AphUserMacroAdd(int unused, string name, string fileName)
        {
            // Despite its name, the first argument is passed on as the parent index, so 0 adds the
            // shortcut at the top level.
            return AphUserMacroAdd(unused, name, fileName, null);
        }

        /// <summary>
        /// index is the ID of the parent sub-menu, or 0 for the top level, not a position. A
        /// shortcut with an empty FileName is a sub-menu, and any other shortcut is a leaf.
        /// </summary>
        public static int AphUserMacroAdd(int index, string name, string fileName, string arguments)
        {
            StrongCollection<MacroShortcut> macroShortcuts = Aphelion4.Application.Settings.Project.MacroShortcuts;
            
            // Check the index
            MacroShortcut parent = null;
            if (index != 0)
            {
                // The parent is found by ID, so the order of MacroShortcuts does not matter here.
                parent = macroShortcuts.FirstOrDefault(s => s.ID == index);
                if (parent == null)
                {
                    throw new Exception(Library.LocalizedString(String.Format("There is no macro sub-menu of index '{0}'", index)));
                }
                // Leaves cannot hold children, so a parent that has a file name is rejected.
                if (!String.IsNullOrEmpty(parent.FileName))
                {
                    throw new Exception(Library.LocalizedString(String.Format("Invalid sub-menu of index '{0}' (leaf menu)", index)));
                }
            }

            // Check if this name is already used
            MacroShortcut existingShortcut = macroShortcuts.Where(s => s.ParentID == index && s.Name == name).FirstOrDefault();
            // Names are unique per parent. Re-adding an existing sub-menu returns its ID without
            // changing anything, while re-adding an existing leaf replaces it.
            if (existingShortcut != null)
            {
                // For example, two calls that add "Tools" with no file under the same parent both
                // return the same ID.
                if (String.IsNullOrEmpty(existingShortcut.FileName))
                {
                    // This is a sub-menu: return its index
                    return existingShortcut.ID;
                }
                else
                {
                    // This a leaf: remove
                    macroShortcuts.Remove(existingShortcut);
                }
            }
            
            // Append a new macro shortcut with a new id
            MacroShortcut newShortcut = new MacroShortcut(name, fileName, arguments);
            // The new shortcut is attached under the checked parent, or to the top level when
            // index is 0.
            newShortcut.ParentID = index;
            // The new ID is one more than the largest existing ID. For example, IDs 1, 2 and 5
            // give 6, and an empty collection gives 1.
            newShortcut.ID = macroShortcuts.Count == 0 ? 1 : macroShortcuts.Max(s => s.ID) + 1;
            // Appending to the project settings collection makes the shortcut persist with the
            // project settings.
            macroShortcuts.Add(newShortcut);
            // The returned ID can be passed back as index to add children under a new sub-menu.
            return newShortcut.ID;
        }

        /// <summary>
        /// The first argument is ignored. The result is a position in MacroShortcuts, not the ID
        /// that AphUserMacroAdd returns.
        /// </summary>
        public static int AphUserMacroIndex(int unused, string name)
        {
            // The name is searched across every parent.
            return GetMacroIndex(name);
        }


        /// <summary>
        /// index is a zero-based position in MacroShortcuts, not an ID. The return value is -1 when
        /// out of range and the index itself otherwise.
        /// </summary>
        public static int AphUserMacroRemove(int index)
        {
            StrongCollection<MacroShortcut> macroShortcuts = Aphelion4.Application.Settings.Project.MacroShortcuts;
            if (index < 0 || index >= macroShortcuts.Count)
            {
                // Index not found
                return -1;
            }
            else
            {
                // Removing a shortcut shifts the positions of every later entry down by one.
                macroShortcuts.RemoveAt(index);
                return index;
            }
        }

        /// <summary>
        /// Returns the position of the first shortcut with exactly this name, whatever its parent,
        /// or -1 when there is none.
        /// </summary>
        private static int GetMacroIndex(string name)
        {
            StrongCollection<MacroShortcut> macroShortcuts = Aphelion4.Application.Settings.Project.MacroShortcuts;

            int i = 0;
            foreach (MacroShortcut macroShortcut in macroShortcuts)
            {
                if (macroShortcut.Name == name)
                {
                    return i;
                }
                i++;
            }
            // Index not found
            return -1;
        }

        #endregion Macros

        #region Objects

        /// <summary>
        /// The spatial attribute is drawn on the image using the colour attribute. fill chooses a
        /// solid or transparent fill, and no hatch is used.
        /// </summary>
        public static void AphObjDrawEx(IImage inIm, IObjectSet inOS, string spatialAttributeName, string colorAttributeName, bool fill, int lineWidth)
        {
            Jaltevio.ObjectSets.Display.Functions.Draw(inOS.Attributes[spatialAttributeName], inIm, inOS.Attributes[colorAttributeName], lineWidth, fill ? FillStyleEnum.fsSolid : FillStyleEnum.fsTransparent, HatchStyleEnum.hsNone, false);
        }

        /// <summary>Creates a new object with a key corresponding to the first missing value, adds it to the given object set and returns the corresponding key.</summary>
        public static int Aph4ObjAddObject(IObjectSet inOS)
        {
            // The object set picks the key, and its value is cast to int for the script.
            Key newObject = inOS.Objects.Add();
            return (int)newObject.Value;
        }

        /// <summary>Adds the specified object to the given object set and returns the corresponding key.</summary>
        public static void Aph4ObjAddObject(IObjectSet inOS, int keyValue)
        {
            // The caller picks the key value, wrapped in a Key.
            inOS.Objects.Add(new Key(keyValue));
        }

        /// <summary>Removes the specified object from the given object set and returns the corresponding key.</summary>
        public static void Aph4ObjRemoveObject(IObjectSet inOS, int keyValue)
        {
            // Removal is by key value, not by position.
            inOS.Objects.Remove(new Key(keyValue));
        } 

        #endregion Objects
 
        #region Windows

        /// <summary>Returns the handle of the view associated with the specified image</summary>
        public static int AphViewId(IImage inIm)
        {
            // Return the first view
            Control iv = Aphelion4.Application.ImageView(inIm) as Control;
            // Returns -1 when the image has no view or the view is not a WinForms Control.
            if (iv == null)
            {
                return -1;
            }
            // The window handle doubles as the view id that AphImgViewSetMode looks up.
            return iv.Handle.ToInt32();
        }

        /// <summary>Returns the handle of the view associated with the specified item.</summary>
        public static int AphViewId(string itemName)
        {
            // Return the first item
            Control iv = Aphelion4.Application.MainForm.MultiImageViewTab.ImageViews.FirstOrDefault(iv2 => iv2.Data.FirstOrDefault(itm => itm.Name().LocalizedString == itemName) != null) as Control;
            // The first image view holding an item with this localized name wins. The result is -1
            // if no view holds it.
            if (iv == null)
            {
                return -1;
            }
            return iv.Handle.ToInt32();
        }

        /// <summary>
        /// Shows the image first, so a view exists before its handle is read.
        /// </summary>
        public static int AphImgView(Image inIm)
        {
            // Display is delegated to the compatibility layer's show function.
            Jaltevio.Scripting.BasicScript.Compatibility.Functions.AphImgShow(inIm);
            // The id is read only after the image has been shown.
            return AphViewId(inIm);
        }

        /// <summary>
        /// viewId is a handle as returned by AphViewId. Mode 0 shows the image at actual size and
        /// mode 1 fits it to the window.
        /// </summary>
        public static void AphImgViewSetMode(int viewId, int mode)
        {
            // Get the view
            IWindow iw = Aphelion4.Application.MainForm.MultiImageViewTab.ImageViews.FirstOrDefault(iv => (iv as Control).Handle.ToInt32() == viewId);
            // No open image view has this handle.
            if (iw == null)
            {
                throw new Exception(string.Format(Library.LocalizedString("Invalid view id '{0}'"), viewId));
            }

            // Using the zooming tool to set the view mode
            using (ZoomingTool zoomingTool = new ZoomingTool())
            {
                // The tool acts on its Window, so the window must be set before ActualSize or
                // FitToWindow is called.
                zoomingTool.Window = iw;
                switch (mode)
                {
                    // The using block disposes the temporary zooming tool after the mode is
                    // applied.
                    case 0:
                        zoomingTool.ActualSize();
                        break;
                    case 1:
                        zoomingTool.FitToWindow();
                        break;
                    // Any mode other than 0 or 1 is rejected.
                    default:
                        throw new Exception(string.Format(Library.LocalizedString("Invalid view mode '{0}'"), mode));
                }
            }
        }

        /// <summary>
        /// method picks how the display input range is estimated: 0 manual from v1 to v2, 1 from
        /// the data type, 2 exact, and 4 standard. Code 3 and any other value throw. An image
        /// without a view is skipped silently.
        /// </summary>
        public static void AphImgSetDCInputRange(IImage inIm, int method, double v1, double v2)
        {
            IImageView imageView = Aphelion4.Application.ImageView(inIm) as IImageView;
            if (imageView != null)
            {
                IRangeEstimator rangeEstimator = null;
                switch (method)
                {
                    case 0:
                        // v1 and v2 are used only by the manual method.
                        rangeEstimator = new ManualRangeEstimator(new IntervalD(v1, v2));
                        break;
                    case 1:
                        rangeEstimator = new DataTypeRangeEstimator();
                        break;
                    case 2:
                        rangeEstimator = new ExactRangeEstimator();
                        break;
                    case 4:
                        rangeEstimator = new StandardRangeEstimator();
                        break;
                    default:
                        throw new Exception(string.Format(Library.LocalizedString("Method not supported '{0}'"), method));
                }
                // The new estimator replaces the view's previous one.
                imageView.RangeEstimator = rangeEstimator;
            }
        }

        public static void AphImgSetDCInputRange(IImage inIm, int method)
        {
            // Defaults the manual interval to 0–255. Other methods ignore it.
            AphImgSetDCInputRange(inIm, method, 0, 255);
        }

        /// <summary>
        /// dcName is matched exactly and case-sensitively against "Linear", "Logarithmic" and
        /// "Gamma". gamma is used only by "Gamma".
        /// </summary>
        public static void AphImgSetDC(IImage inIm, string dcName, double gamma)
        {
            IImageView imageView = Aphelion4.Application.ImageView(inIm) as IImageView;
            if (imageView != null)
            {
                IImageToScreenMap imageToScreenMap = null;
                switch (dcName)
                {
                    case "Linear":
                        imageToScreenMap = new LinearImageToScreenMap();
                        break;
                    case "Logarithmic":
                        imageToScreenMap = new LogImageToScreenMap();
                        break;
                    case "Gamma":
                        imageToScreenMap = new GammaImageToScreenMap(gamma);
                        break;
                    default:
                        throw new Exception(string.Format(Library.LocalizedString("Invalid Image To Screen Map name '{0}'"), dcName));
                }
                // Applied only when the image has a view; an image without one is skipped
                // silently.
                imageView.ImageToScreenMap = imageToScreenMap;
            }
        }

        public static void AphImgSetDC(IImage inIm, string dcName)
        {
            // Defaults gamma to 2, which matters only for "Gamma".
            AphImgSetDC(inIm, dcName, 2);
        }

        /// <summary>
        /// A 2D image view is rendered with the actualSize option. A 3D view is rendered as a
        /// Control without that option. Any other window leaves outIm untouched.
        /// </summary>
        public static void Aph4ImgViewToImage(IImage inIm, IImage outIm, bool actualSize)
        {
            IWindow iw = Aphelion4.Application.ImageView(inIm);

            if (iw is IImageView)
            {
                Jaltevio.Images.Utility.Functions.ToImage(iw as IImageView, outIm, actualSize);
            }
            else if (iw is Jaltevio.Images.ThreeD.IImageView)
            {
                Jaltevio.Images.Utility.Functions.ToImage(iw as Control, outIm);
            }
        }

        #endregion Windows

        #region Scripts

        #region COM port

        /// <summary>
        /// Returns the port number on success. Any exception, including an unknown port from
        /// GetPort, a setting the port rejects, or a failure in Open, is caught and turns into -1.
        /// </summary>
        public static int AphComOpen(int portNumber, int baudRate, string parity, int dataBits, int stopBits)
        {
            try
            {
                SerialPort port = GetPort(portNumber);
                port.BaudRate = baudRate;
                // Parity letters are "O", "E", "M" and "S", matched case-sensitively. Anything
                // else, such as "N", means no parity.
                if (parity == "O")
                {
                    port.Parity = Parity.Odd;
                }
                else if (parity == "E")
                {
                    port.Parity = Parity.Even;
                }
                else if (parity == "M")
                {
                    port.Parity = Parity.Mark;
                }
                else if (parity == "S")
                {
                    port.Parity = Parity.Space;
                }
                else
                {
                    port.Parity = Parity.None;
                }
                // Data bits outside 5–8 fall back to 8.
                port.DataBits = (dataBits >= 5 && dataBits <= 8) ? dataBits : 8;
                // 2 maps to two stop bits and 1 to one stop bit. Any other number selects
                // StopBits.None.
                port.StopBits = (stopBits == 2) ? StopBits.Two : (stopBits == 1) ? StopBits.One : StopBits.None;
                port.Handshake = Handshake.None;
                // The settings are applied before Open because GetPort returns the same cached
                // port object each time.
                port.Open();
                return portNumber;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// settings is "port,baud,parity,dataBits,stopBits". For example, "1,9600,N,8,1" opens COM1
        /// at 9600 baud with no parity, 8 data bits and 1 stop bit.
        /// </summary>
        public static int AphComOpen(string settings)
        {
            string[] splitSettings = settings.Split(',');
            if (splitSettings.Length != 5)
            {
                // A wrong field count throws here, and so do non-numeric fields in int.Parse,
                // unlike the five-argument overload, which returns -1.
                throw new Exception(string.Format(Library.LocalizedString("BasicScript.Invalid settings string '{0}'"), settings));
            }
            return AphComOpen(int.Parse(splitSettings[0]), int.Parse(splitSettings[1]), splitSettings[2], int.Parse(splitSettings[3]), int.Parse(splitSettings[4]));
        }

        /// <summary>
        /// The port stays in the cache after closing, so a later AphComOpen reopens the same
        /// object.
        /// </summary>
        public static void AphComClose(int portNumber)
        {
            SerialPort port = GetPort(portNumber);
            port.Close();
        }

        public static void AphComWrite(int portNumber, string str)
        {
            // An empty string returns before the port lookup, so it never throws, even for an
            // unknown port number.
            if (str.Length == 0)
            {
                return;
            }
            SerialPort port = GetPort(portNumber);
            port.Write(str);
        }

        /// <summary>
        /// Returns only the bytes already buffered, with no waiting, so the result can be empty.
        /// </summary>
        public static string AphComRead(int portNumber)
        {
            SerialPort port = GetPort(portNumber);
            int bytes = port.BytesToRead;
            byte[] buffer = new byte[bytes];
            port.Read(buffer, 0, bytes);
            string result = "";
            for (int i = 0; i < bytes; i++)
            {
                // Each byte becomes the char with the same code, 0–255, with no text decoding.
                result += ((char)(buffer[i])).ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns 0 when the buffered text is empty or not an integer, so real 0 data and missing
        /// data look the same.
        /// </summary>
        public static int AphComGetInteger(int portNumber)
        {
            int value;
            if (!int.TryParse(AphComRead(portNumber), out value))
            {
                return 0;
            }
            return value;
        }

        /// <summary>
        /// Ports are enumerated only on the first call. Ports that appear later never enter the
        /// dictionary, and each cached port gets the error handler once.
        /// </summary>
        private static SerialPort GetPort(int portNumber)
        {
            // Find all serial ports if this is the first call
            if (m_serialPorts == null)
            {
                m_serialPorts = new global::System.Collections.Generic.Dictionary<int, SerialPort>();
                foreach (string name in SerialPort.GetPortNames())
                {
                    // Only names starting with "COM" are kept. They are keyed by the number after
                    // the prefix, so "COM3" becomes key 3.
                    if (name.Substring(0, 3) == "COM")
                    {
                        // The suffix must parse as an integer, or the int.Parse call throws.
                        int number = int.Parse(name.Substring(3));
                        SerialPort port = new SerialPort(name);
                        m_serialPorts.Add(number, port);
                        port.ErrorReceived += new SerialErrorReceivedEventHandler(OnSerialPortErrorReceived);
                    }
                }
            }

            // Check for validity of port
            if (!m_serialPorts.ContainsKey(portNumber))
            {
                // The message lists the port names present at this moment, which may differ from
                // the cached set.
                throw new Exception(string.Format(Library.LocalizedString("BasicScript.ds.Invalid port number '{0}'.\nAvailable ports are: {1}"),
                    portNumber, string.Join(",", SerialPort.GetPortNames())));
            }
            return m_serialPorts[portNumber];
        }

        /// <summary>
        /// Raised by the port's own error event, so the message box reports errors outside any
        /// script call.
        /// </summary>
        private static void OnSerialPortErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            MessageBox.Show(string.Format(Library.LocalizedString("BasicScript.Error '{0}' on port {1}"), e.EventType, (sender as SerialPort).PortName));
        }

        #endregion // COM port

        /// <summary>Returns the version of the Jaltevio application.</summary>
        public static string Aph4Version()
        {
            // Returns the application assembly's version as text.
            return Aphelion4.Application.AssemblyVersion.ToString();
        }

        #endregion Scripts

        #endregion Public Methods
    }
}
