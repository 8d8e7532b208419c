namespace LanriNia.Communicator.FileChooserPopup.Properties
{
	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Runtime.CompilerServices.CompilerGenerated]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					System.Resources.ResourceManager temp = new System.Resources.ResourceManager("LanriNia.Communicator.FileChooserPopup.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string CancelCommandDescription
		{
			get { return ResourceManager.GetString("CancelCommandDescription", resourceCulture); }
		}

		internal static string CancelCommandName
		{
			get { return ResourceManager.GetString("CancelCommandName", resourceCulture); }
		}

		internal static string DirectoryDoesNotExistExceptionMessage
		{
			get { return ResourceManager.GetString("DirectoryDoesNotExistExceptionMessage", resourceCulture); }
		}

		internal static string FileItemButtonTypeDescription
		{
			get { return ResourceManager.GetString("FileItemButtonTypeDescription", resourceCulture); }
		}

		internal static string FileItemButtonTypeName
		{
			get { return ResourceManager.GetString("FileItemButtonTypeName", resourceCulture); }
		}

		internal static string FileItemButtonTypeSetupViewText
		{
			get { return ResourceManager.GetString("FileItemButtonTypeSetupViewText", resourceCulture); }
		}

		internal static string FileItemChosenCommandDescription
		{
			get { return ResourceManager.GetString("FileItemChosenCommandDescription", resourceCulture); }
		}

		internal static string FileItemChosenCommandName
		{
			get { return ResourceManager.GetString("FileItemChosenCommandName", resourceCulture); }
		}

		internal static string FileItemIconButtonTypeDescription
		{
			get { return ResourceManager.GetString("FileItemIconButtonTypeDescription", resourceCulture); }
		}

		internal static string FileItemIconButtonTypeName
		{
			get { return ResourceManager.GetString("FileItemIconButtonTypeName", resourceCulture); }
		}

		internal static string FileItemIconButtonTypeSetupViewText
		{
			get { return ResourceManager.GetString("FileItemIconButtonTypeSetupViewText", resourceCulture); }
		}

		internal static string FileItemLabelButtonTypeDescription
		{
			get { return ResourceManager.GetString("FileItemLabelButtonTypeDescription", resourceCulture); }
		}

		internal static string FileItemLabelButtonTypeName
		{
			get { return ResourceManager.GetString("FileItemLabelButtonTypeName", resourceCulture); }
		}

		internal static string FileItemLabelButtonTypeSetupViewText
		{
			get { return ResourceManager.GetString("FileItemLabelButtonTypeSetupViewText", resourceCulture); }
		}

		internal static string FileItemSelectedCommandDescription
		{
			get { return ResourceManager.GetString("FileItemSelectedCommandDescription", resourceCulture); }
		}

		internal static string FileItemSelectedCommandName
		{
			get { return ResourceManager.GetString("FileItemSelectedCommandName", resourceCulture); }
		}

		internal static string Files
		{
			get { return ResourceManager.GetString("Files", resourceCulture); }
		}

		internal static System.Drawing.Bitmap FolderBitmap
		{
			get
			{
				object obj = ResourceManager.GetObject("FolderBitmap", resourceCulture);
				return (System.Drawing.Bitmap)obj;
			}
		}

		internal static string GroupName
		{
			get { return ResourceManager.GetString("GroupName", resourceCulture); }
		}

		internal static string PathLabelButtonTypeDescription
		{
			get { return ResourceManager.GetString("PathLabelButtonTypeDescription", resourceCulture); }
		}

		internal static string PathLabelButtonTypeName
		{
			get { return ResourceManager.GetString("PathLabelButtonTypeName", resourceCulture); }
		}

		internal static string PathLabelButtonTypeSetupViewText
		{
			get { return ResourceManager.GetString("PathLabelButtonTypeSetupViewText", resourceCulture); }
		}

		internal static string PictureFromPictureViewerCommandDescription
		{
			get { return ResourceManager.GetString("PictureFromPictureViewerCommandDescription", resourceCulture); }
		}

		internal static string PictureFromPictureViewerCommandName
		{
			get { return ResourceManager.GetString("PictureFromPictureViewerCommandName", resourceCulture); }
		}

		internal static string PluginDescription
		{
			get { return ResourceManager.GetString("PluginDescription", resourceCulture); }
		}

		internal static string PluginName
		{
			get { return ResourceManager.GetString("PluginName", resourceCulture); }
		}

		internal static string ScrollButtonTypeDescription
		{
			get { return ResourceManager.GetString("ScrollButtonTypeDescription", resourceCulture); }
		}

		internal static string ScrollButtonTypeName
		{
			get { return ResourceManager.GetString("ScrollButtonTypeName", resourceCulture); }
		}

		internal static string ScrollDirectionDown
		{
			get { return ResourceManager.GetString("ScrollDirectionDown", resourceCulture); }
		}

		internal static string ScrollDirectionUp
		{
			get { return ResourceManager.GetString("ScrollDirectionUp", resourceCulture); }
		}

		internal static string ScrollFileListCommandDescription
		{
			get { return ResourceManager.GetString("ScrollFileListCommandDescription", resourceCulture); }
		}

		internal static string ScrollFileListCommandName
		{
			get { return ResourceManager.GetString("ScrollFileListCommandName", resourceCulture); }
		}

		internal static string SCROLLSTATUS
		{
			get { return ResourceManager.GetString("SCROLLSTATUS", resourceCulture); }
		}

		internal static string SCROLLSTATUS_ZERO
		{
			get { return ResourceManager.GetString("SCROLLSTATUS_ZERO", resourceCulture); }
		}

		internal static string ScrollStatusButtonSetupViewText
		{
			get { return ResourceManager.GetString("ScrollStatusButtonSetupViewText", resourceCulture); }
		}

		internal static string UnauthorizedAccessExceptionMessage
		{
			get { return ResourceManager.GetString("UnauthorizedAccessExceptionMessage", resourceCulture); }
		}

		internal static string UpToParentCommandDescription
		{
			get { return ResourceManager.GetString("UpToParentCommandDescription", resourceCulture); }
		}

		internal static string UpToParentCommandName
		{
			get { return ResourceManager.GetString("UpToParentCommandName", resourceCulture); }
		}

		internal static string WrongTypesFilterFormat
		{
			get { return ResourceManager.GetString("WrongTypesFilterFormat", resourceCulture); }
		}
	}
}
