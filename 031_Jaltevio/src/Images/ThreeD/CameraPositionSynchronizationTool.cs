/*
 * Keeps the cameras of a set of image views in step. Adding a window to Windows subscribes to its
 * camera's change events, and removing or clearing the windows unsubscribes them. When one
 * camera's Position, FocalPoint, ViewUp or ParallelScale changes, the same value is copied to
 * every other camera in the set. The m_skipEvent flag stops those copies from setting off another
 * round of copying.
 */
namespace Jaltevio.Images.ThreeD
{
	public class CameraPositionSynchronizationTool
	{
		public Windows.IWindowCollection Windows
		{
			get { return m_synchronizedWindows; }
		}

		private Windows.WindowCollection m_synchronizedWindows = new Windows.WindowCollection();
		/// <summary>
		/// True while a change is being copied out, so the changes raised by the target cameras are
		/// ignored.
		/// </summary>
		private bool m_skipEvent = false;

		public CameraPositionSynchronizationTool()
		{
			m_synchronizedWindows.ItemAdding +=
				new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsItemAdding);
			m_synchronizedWindows.ItemAdded +=
				new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsItemAdded);
			m_synchronizedWindows.ItemRemoved +=
				new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsItemRemoved);
			m_synchronizedWindows.Clearing +=
				new Jaltevio.System.Collections.CollectionEventHandler(OnSynchronizedWindowsClearing);
		}
		void OnSynchronizedWindowsItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Only IImageView items get in, which is what lets the added, removed and clearing
			// handlers cast each item to IImageView.
			if (!(e.Item is IImageView))
			{
				e.AllowChange = false;
				e.DenialDescription = Library.LocalizedString("CameraPositionSynchronizationTool.ds.Jaltevio.Images.ThreeD.IImageView derived object expected");
			}
		}
		void OnSynchronizedWindowsItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			((e.Item as IImageView).Camera as System.IPropertyChangeEvents).PropertyChanged +=
				new Jaltevio.System.PropertyChangedEventHandler(OnCameraPropertyChanged);
		}
		void OnSynchronizedWindowsItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			((e.Item as IImageView).Camera as System.IPropertyChangeEvents).PropertyChanged -=
				new Jaltevio.System.PropertyChangedEventHandler(OnCameraPropertyChanged);
		}
		void OnSynchronizedWindowsClearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
		{
			// Every camera is unsubscribed while its window is still in the collection, before the
			// collection is emptied.
			if (e.EventType == Jaltevio.System.Collections.CollectionEventTypeEnum.cetClearing)
			{
				foreach (IImageView imageView in m_synchronizedWindows)
				{
					(imageView.Camera as System.IPropertyChangeEvents).PropertyChanged -=
						new Jaltevio.System.PropertyChangedEventHandler(OnCameraPropertyChanged);
				}
			}
		}

		void OnCameraPropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
		{
			// This early return works together with the PropertyRestore scope below, which is
			// given this field and true. Together they keep the assignments to other cameras from
			// starting a new round of copying.
			if (m_skipEvent) return;
			using (new Jaltevio.System.PropertyRestore(this, "m_skipEvent", true))
			{
				ICamera camera = sender as ICamera;
				if (e.PropertyName == "Position")
				{
					foreach (IImageView imageView in m_synchronizedWindows)
					{
						// A reference comparison skips the camera that raised the event. Property
						// names not matched below fall through and are not synchronized.
						if (imageView.Camera != camera)
							imageView.Camera.Position = camera.Position;
					}
				}
				else if (e.PropertyName == "FocalPoint")
				{
					foreach (IImageView imageView in m_synchronizedWindows)
					{
						if (imageView.Camera != camera)
							imageView.Camera.FocalPoint = camera.FocalPoint;
					}
				}
				else if (e.PropertyName == "ViewUp")
				{
					foreach (IImageView imageView in m_synchronizedWindows)
					{
						if (imageView.Camera != camera)
							imageView.Camera.ViewUp = camera.ViewUp;
					}
				}
				else if (e.PropertyName == "ParallelScale")
				{
					foreach (IImageView imageView in m_synchronizedWindows)
					{
						if (imageView.Camera != camera)
							imageView.Camera.ParallelScale = camera.ParallelScale;
					}
				}
			}
		}
	}
}
