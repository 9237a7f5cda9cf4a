/*
 * Shows the computer's drives and their folders as a Windows Forms tree that fills itself one
 * level ahead of what the user has opened. The constructor loads five icons into a fixed order of
 * image indexes that the node-building code relies on, and leaves the tree empty. InitializeTree
 * makes the drive nodes from Win32's drive type and volume name, gives local and removable drives
 * their first level of folders, and then raises TreeInitialized. OnBeforeExpand then lists the
 * next level for each child of the opened node, so a child shows an expand mark only if it has
 * subfolders.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace QuabeVex.FendeTro
{
	/// <summary>
	/// Дерево каталогов с дисками компьютера
	/// </summary>
    public class MFDirectoryTree : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Backing delegate for TreeInitialized; the add and remove accessors are marked
		/// Synchronized, so they lock on this instance.
		/// </summary>
		private System.EventHandler handlerTreeInitialized = null;
        public event System.EventHandler TreeInitialized
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
                handlerTreeInitialized += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
                handlerTreeInitialized -= value;
			}
		} 
		
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Конструктор
		/// </summary>
		public MFDirectoryTree():base()
		{
			// Требуется для поддержки конструктора форм Windows
			InitializeComponent();

     		// The images must go in this order, because nodes use them by index: 0 fixed drive, 1
     		// removable, 2 network drive, 3 open folder (selected), 4 closed folder.
     		this.ImageList = new ImageList();
     		try 
     		{
     			Assembly assembly = Assembly.GetExecutingAssembly();
     			if (assembly != null)
     			{
	     			this.ImageList.Images.Add
	     			(
     					(Bitmap)Image.FromStream(assembly.GetManifestResourceStream("QuabeVex.FendeTro.Resources.DRIVE.BMP"))
	 				);
	     			this.ImageList.Images.Add
	     			(
     					(Bitmap)Image.FromStream(assembly.GetManifestResourceStream("QuabeVex.FendeTro.Resources.35FLOPPY.BMP"))
	 				);
	     			this.ImageList.Images.Add
	     			(
     					(Bitmap)Image.FromStream(assembly.GetManifestResourceStream("QuabeVex.FendeTro.Resources.DRIVENET.BMP"))
	 				);
	     			this.ImageList.Images.Add
	     			(
     					(Bitmap)Image.FromStream(assembly.GetManifestResourceStream("QuabeVex.FendeTro.Resources.OPENFOLD.BMP"))
	 				);
	     			this.ImageList.Images.Add
	     			(
     					(Bitmap)Image.FromStream(assembly.GetManifestResourceStream("QuabeVex.FendeTro.Resources.CLSDFOLD.BMP"))
	 				);
	 			}
	 		}
     		catch (Exception ex)
     		{
     			// Removes any images added before the failure, so the fallback files land on the
     			// same indexes 0 to 4.
     			this.ImageList.Images.Clear();
     			this.ImageList.Images.Add(new Bitmap(@"C:\DSDotNet\FendeTro\Resources\DRIVE.BMP"));
     			this.ImageList.Images.Add(new Bitmap(@"C:\DSDotNet\FendeTro\Resources\35FLOPPY.BMP"));
     			this.ImageList.Images.Add(new Bitmap(@"C:\DSDotNet\FendeTro\Resources\DRIVENET.BMP"));
     			this.ImageList.Images.Add(new Bitmap(@"C:\DSDotNet\FendeTro\Resources\OPENFOLD.BMP"));
     			this.ImageList.Images.Add(new Bitmap(@"C:\DSDotNet\FendeTro\Resources\CLSDFOLD.BMP"));
     		}
            // Drive nodes appear only after InitializeTree is called.
            this.Nodes.Clear();
        }

		/// <summary>
		/// Очищает все используемые ресурсы.
		/// </summary>
        ~MFDirectoryTree()
		{
			this.Nodes.Clear();
		}

		#region Код, автоматически созданный конструктором форм Windows
		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only when disposing is true are managed components released.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Требуемый метод для поддержки конструктора форм Windows - не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            //
            // MFDirectoryTree
            //
            this.Scrollable = true;
			this.VisibleChanged += new System.EventHandler(this.MFDirectoryTree_VisibleChanged);
		}
		#endregion

        public void InitializeTree()
        {
 			// BeginUpdate and EndUpdate bracket the rebuild so the control does not redraw after
 			// every added node.
 			this.BeginUpdate();
 			this.Nodes.Clear();

			// Drive roots come back as "C:\" (TrimEnd below gives "C:"), or "/" on Linux.
			string[] _strDrives = Directory.GetLogicalDrives();
			// Each handled case sets this label before it is read, and it is the node text when
			// the volume has no name.
			string _strTypeName = "";
			foreach(string _strDrive in _strDrives)
			{
 				// GetVolumeName returns an empty string when the volume cannot be read.
 				string _strVolumeName = Win32.GetVolumeName(_strDrive);  	
				
				TreeNode node = null;

 				uint driveType = Win32.GetDriveType(_strDrive);				
				// Only fixed, removable and network drives get a node; CD-ROM, RAM disk and
				// unknown types are skipped by continue.
				switch (driveType)
				{
					case Win32.DRIVE_FIXED:
		                node = new TreeNode("", 0, 0);
						_strTypeName = "Local Disc";
		                if (_strDrive == @"C:\")
		                {
	    	                // The C: root node is made the selected node.
	    	                this.SelectedNode = node;
	       	            }
		                break;

		            case Win32.DRIVE_REMOVABLE:
		                node = new TreeNode("", 1, 1);
		                _strTypeName = "Floppy";
						break;

					case Win32.DRIVE_REMOTE:
		                node = new TreeNode("", 2, 2);
		                _strTypeName = "Remote";
						break;

                    default:
                        continue;
				}

				try
				{		
 					if (_strVolumeName.Length == 0)
		            {
    		            _strVolumeName = _strTypeName;
        		    }
        		    
        		    if (node != null)
			        {
 			            // Example: label "System" on "C:\" gives "System (C:)"; an unlabelled
 			            // removable drive "A:\" gives "Floppy (A:)".
 			            node.Text = _strVolumeName + " (" + _strDrive.TrimEnd('\\') + ")";
			            node.Tag = new DirectoryNodeTag(driveType, _strDrive);
			        }
		            
		            // Network drives are not read now; an empty child with a null Tag gives the
		            // expand mark and is swapped for real folders in OnBeforeExpand.
		            if (driveType == Win32.DRIVE_REMOTE)
		            {
		                node.Nodes.Add(new TreeNode());
         		        this.Nodes.Add(node);
					    continue;
					}
					
    		        // If this throws, for example on a removable drive with no media, the catch
    		        // skips the Nodes.Add below and that drive is left out of the tree.
    		        string[] _strDirs = Directory.GetDirectories(_strDrive);
					this.PopulateNode(node, _strDirs);
                    this.Nodes.Add(node);
                }
                catch
                {
                } 
            }

            this.EndUpdate();
            
			// Raised after EndUpdate, so handlers see the finished tree.
			OnTreeInitialized(new EventArgs());
        }

        /// <summary>
        /// Replaces the node's children with one child per directory in dirs, or in the Tag path
        /// when dirs is null; the Tag must be a DirectoryNodeTag. Old children are cleared first,
        /// so a read error leaves the node with no children.
        /// </summary>
        private void PopulateNode(TreeNode node, string[] dirs)
        {
            node.Nodes.Clear();
            DirectoryNodeTag tag = node.Tag as DirectoryNodeTag;
 			string _strPath = tag.strPath;

            try 
            {                
                if (dirs == null)
                {
	                dirs = Directory.GetDirectories(_strPath);
				}
				
                TreeNode subNode;
                foreach(string subDir in dirs)
                { 
                    // Path.GetFileName on "C:\Windows" gives "Windows"; the closed-folder image is
                    // shown normally and the open-folder image when selected.
                    subNode = new TreeNode(Path.GetFileName(subDir), 4, 3);
                    subNode.Tag = new DirectoryNodeTag(Win32.FOLDER, subDir);
					node.Nodes.Add(subNode);
                }
            }
            catch
            {
            } 
        }
        
		protected virtual void OnTreeInitialized(EventArgs e)
		{
			if (handlerTreeInitialized != null) 
			{
				handlerTreeInitialized(this, e);
			}
		}
				
		/// <summary>
		/// Nodes with no DirectoryNodeTag, such as the error-message node, return early, before the
		/// base call that raises BeforeExpand.
		/// </summary>
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			DirectoryNodeTag tag = e.Node.Tag as DirectoryNodeTag;

			if (tag == null)
			{
				return;
			}
			
			base.OnBeforeExpand(e);
 			
			this.BeginUpdate();

			
			if (tag.uiFolderType == Win32.DRIVE_REMOTE)
			{
				// The placeholder is known by its null Tag; on later expansions the first child
				// has a Tag and is left for PopulateNode to clear.
				if((e.Node.Nodes[0] != null) && (e.Node.Nodes[0].Tag == null))
				{
		            e.Node.Nodes.Clear();
				}
				
				try
				{
					string[] _strDirs = Directory.GetDirectories(tag.strPath);
					this.PopulateNode(e.Node, _strDirs);
				}
				catch (Exception ex)
				{
					// The message node has no Tag and image index -1, so expanding it returns at
					// once.
					e.Node.Nodes.Add(new TreeNode("Unable to view drive contents", -1, -1));
					this.EndUpdate();
                    return;
                }
			}
			
			// Each child gets its own subfolders one level ahead. Example: opening "C:" lists the
			// contents of C:\Windows, so that node shows an expand mark.
			foreach(TreeNode _subNode in e.Node.Nodes)
			{
				this.PopulateNode(_subNode, null);
			}

			this.EndUpdate();
		}

		private void MFDirectoryTree_VisibleChanged(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// Stored in each node's Tag: uiFolderType is a Win32 drive type or Win32.FOLDER, and
        /// strPath is the full path that is passed to Directory.GetDirectories.
        /// </summary>
        public class DirectoryNodeTag
        {
            public uint uiFolderType;
            public string strPath;            
						
       	    public DirectoryNodeTag()
       	    {
       	    }
       	    
 			public DirectoryNodeTag(uint uiFolderType, string strPath)
			{
				this.uiFolderType = uiFolderType;
				this.strPath = strPath;
			}
        }
	}
}
