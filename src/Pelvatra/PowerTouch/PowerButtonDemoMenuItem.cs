using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pelvatra.PowerTouch
{
	// Summary:
	//     Represents the individual item that is displayed within a PowerButtonDemoMenu
	//      or in a parent menu item.
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	[Serializable]
	public class PowerButtonDemoMenuItem : Component
	{
		// Member

		private int		m_nId;
		private bool	m_bIsParent;
		private PowerButtonDemoMenuItem	m_pParent;
		private	Control m_ctlOwner;
		private string	m_strText;
		private System.Windows.Forms.Shortcut	m_scShortcut;
		private PowerButtonDemoMenuItemCollection m_miMenuItems;
		private bool		m_bHyperlink;
		private bool		m_bShowShortcut;
		private string	m_strHyperlinkAddress;
		private Image		m_imgImage;
		private bool		m_bEnabled;
		private bool		m_bVisible;
		private IntPtr		m_Handle;
		private bool		m_bDisposed;

		public PowerButtonDemoMenuItem()
		{
			m_strText = "";
			m_scShortcut = System.Windows.Forms.Shortcut.None;
			m_bShowShortcut = true;
			m_strHyperlinkAddress = "";
			m_bEnabled = true;
			m_bVisible = true;
		}

		// Operations
		private int GetItemIndexInTheCollection(PowerButtonDemoMenuItemCollection pColl)
		{
			int i;
			for (i = 0; i < pColl.Count; i++)
			{
				if (pColl[i] == this)
					break;
			}

			// If the loop ran to the end without a match, i equals Count and the result is -1. An
			// empty collection also gives -1.
			return ((i >= pColl.Count) ? -1 : i);
		}

		private void DeleteItemFromCollection(PowerButtonDemoMenuItemCollection CurrentCollection)
		{
			if (CurrentCollection != null)
			{
				if (CurrentCollection.Count > 0)
				{
					// The search goes depth-first: at each level it checks direct entries for this
					// item and descends into any entry with children. The loop breaks right after
					// Remove, so the enumerator is not advanced over a changed collection.
					foreach (PowerButtonDemoMenuItem MenuItem in CurrentCollection)
					{
						if (MenuItem == this)
						{
							RemoveAllChildrensFirst(MenuItem.MenuItems);
							CurrentCollection.Remove(MenuItem);
							break;
						}
						else if (MenuItem.MenuItems != null)
						{
							if (MenuItem.MenuItems.Count > 0)
								DeleteItemFromCollection(MenuItem.MenuItems);
						}
					}

				}
			}
		}

		private void RemoveAllChildrensFirst(PowerButtonDemoMenuItemCollection pColl)
		{
			if (pColl != null)
			{
				if (pColl.Count > 0)
				{
					// RemoveAt(i) shifts the next item into slot i, so i-- makes the loop stay on
					// slot 0 until the collection is empty. Each child's own children are cleared
					// before the child is removed.
					for (int i = 0; i < pColl.Count; i++)
					{
						RemoveAllChildrensFirst(pColl[i].MenuItems);
						pColl.RemoveAt(i);
						if (i >= pColl.Count)
							break;
						i--;
					}
				}

			}
		}

		
		// Summary:
		//     Gets or sets the text caption of the menu item.
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Text
		{
			get
			{
				return m_strText;
			}
			set
			{
                // A "-" caption turns the item into a separator, so it is refused while the item
                // has sub-items. In that case the old text is kept and an error box is shown
                // instead.
                if (IsParent && string.Compare(value, "-") == 0)
                {
                    MessageBox.Show("This menu item cannot be converted to a separator because it contains sub menu items",
                        "PowerButton Menu Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    m_strText = value;
                }
			}
		}

		// Summary:
		//     Gets or sets the shortcut key associated with the menu item.
		[DefaultValue(typeof(System.Windows.Forms.Shortcut), "None")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Windows.Forms.Shortcut Shortcut
		{
			get
			{
				return m_scShortcut;
			}

			set
			{
				m_scShortcut = value;
			}
		}
	
		// Summary:
		//     Gets or sets a value indicating whether the text that corresponds to the
		//     shortcut key is displayed next to the menu item caption.
		[Description("The shortcut of the MenuItem.")]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowShortcut
		{
			get
			{
				return m_bShowShortcut;
			}

			set
			{
				m_bShowShortcut = value;
			}
		}
		
		// Summary:
		//      Returns The MenuItemCollection associated with this MenuItem
        [Editor(typeof(MenuCollectionEditor), typeof(UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PowerButtonDemoMenuItemCollection MenuItems
		{
			get
			{
				// The collection is created on first access, so this getter never returns null.
				// Every read also re-links the collection to this item and to the current owner,
				// so an owner set later reaches it on the next access.
				if (m_miMenuItems == null)
					m_miMenuItems = new PowerButtonDemoMenuItemCollection();

				m_miMenuItems.SetParentMenuItem(this);
				m_miMenuItems.SetOwner(m_ctlOwner);
				return m_miMenuItems;
			}
		}
		
		// Summary:
		//      Returns a boolean value indicating whether this MenuItem
		//      has children or not
		[DefaultValue(typeof(bool), "false")]
		[Browsable(false)]
		public bool IsParent
		{
			get
			{
				return m_bIsParent;
			}
		}
		
		// Summary:
		//      Returns The parent of the specified MenuItem or NULL if
		//      there is no parent.
		[Browsable(false)]
		[DefaultValue(typeof(PowerButtonDemoMenuItem), "None")]
		public PowerButtonDemoMenuItem Parent
		{
			// The local starts as null, so a missing parent gives null.
			get
			{
				PowerButtonDemoMenuItem pParent = null;

				if (m_pParent != null)
					return m_pParent;

				return pParent;
			}
		}

		// Summary:
		//      Returns The index of the MenuItem within its parent and the
		//      parents collection of MenuItems.
		[Browsable(false)]
		[DefaultValue(-1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Index
		{
			get
			{
				if (m_pParent != null)
				{
					// The index is looked up in the parent's collection when there is a parent,
					// and in the owner control's collection otherwise. -1 means it was not found,
					// or there is no owner.
					if (m_pParent.MenuItems.Count > 0)
					{
						return GetItemIndexInTheCollection(m_pParent.MenuItems);
					}
				}
				else
				{
					PowerButtonDemo ctlOwner = (PowerButtonDemo) m_ctlOwner;
					if (ctlOwner != null)
					{
						if (ctlOwner.MenuItems.Count > 0)
						{
							return GetItemIndexInTheCollection(ctlOwner.MenuItems);
						}
					}
				}

				return -1;
			}
			set
			{
				// Moving an item means removing it and re-inserting it at value. The value is used
				// as a position after the removal, so it counts among the remaining items. -1 is
				// ignored, and so is an item not found in its collection.
				if (value != -1)
				{
					if (m_pParent != null)
					{
						int i = GetItemIndexInTheCollection(m_pParent.MenuItems);
						if (i != -1)
						{
							m_pParent.MenuItems.RemoveAt(i);
							m_pParent.MenuItems.Insert(value, this);
						}
					}
					else
					{
						PowerButtonDemo ctlOwner = (PowerButtonDemo) m_ctlOwner;
						if (ctlOwner != null)
						{
							int i = GetItemIndexInTheCollection(ctlOwner.MenuItems);
							if (i != -1)
							{
								ctlOwner.MenuItems.RemoveAt(i);
								ctlOwner.MenuItems.Insert(value, this);
							}
						}
					}
				}
			}
		}

		// Summary:
		//      Gets or sets a value indicating whether the element is a hyperlink
		[Description("The hyperlink of the MenuItem.")]
		[DefaultValue(typeof(bool), "false")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Hyperlink
		{
			get
			{
				return m_bHyperlink;
			}

			set
			{
				m_bHyperlink = value;
			}
		}
		
		// Summary:
		//      Gets or sets the hyperlink address
		[Description("The hyperlink address of the MenuItem.")]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string HyperlinkAddress
		{
			get
			{
				return m_strHyperlinkAddress;
			}

			set
			{
				m_strHyperlinkAddress = value;
			}
		}
	
		
		// Summary:
		//      Gets or sets the image corresponding to an element in the Menu Item SideBar
		[Description("The image to be displayed in MenuItems sidebar.")]
		[DefaultValue(typeof(Image), "None")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image SidebarImage
		{
			get
			{
				return m_imgImage;
			}

			set
			{
				m_imgImage = value;
			}
		}
			
		// Summary:
		//      Gets or sets the menu item to be enabled or disabled for user input
		[DefaultValue(typeof(bool), "true")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			get
			{
				return m_bEnabled;
			}

			set
			{
				m_bEnabled = value;
			}
		}
		
		// Summary:
		//      Gets or sets the menu item to be visible or invisible
		[DefaultValue(typeof(bool), "true")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Visible
		{
			get
			{
				return m_bVisible;
			}

			set
			{
				m_bVisible = value;
			}
		}

		// Summary:
		//      Internal function to set the ID of the Menu.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetMenuID(int nNewValue)
		{
			m_nId = nNewValue;
		}

		// Summary:
		//      Internal function to get the ID of the Menu.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int GetMenuID()
		{
			return m_nId;
		}

		// Summary:
		//      Internal function to set whether the Menu is a Parent Menu or not.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetIsParent(bool bNewValue)
		{
			m_bIsParent = bNewValue;
		}

		// Summary:
		//      Internal function to check whether the Menu is a Parent Menu or not.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetIsParent()
		{
			return m_bIsParent;
		}
		// Summary:
		//      Internal function to set the Parent Menu.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetParent(PowerButtonDemoMenuItem pNewValue)
		{
			m_pParent = pNewValue;
		}

		// Summary:
		//      Internal function to get the Parent Menu.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PowerButtonDemoMenuItem GetParent()
		{
			return m_pParent;
		}
		// Summary:
		//      Internal function to set the owner control.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOwner(Control pNewValue)
		{
			m_ctlOwner = pNewValue;
		}

		// Summary:
		//      Internal function to get the owner control.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control GetOwner()
		{
			return m_ctlOwner;
		}
		// Summary:
		//      Internal function to set the handle of the MenuItem.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetHandle(IntPtr hNewValue)
		{
			m_Handle = hNewValue;
		}
		
		// Summary:
		//      Internal function to get the handle of the MenuItem. 
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IntPtr GetHandle()
		{
			return m_Handle;
		}

		// Summary:
		//      Explicit call of the dispose function.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CallDispose()
		{
			// Lets callers run the full disposing path (bDisposing true) from outside the class.
			Dispose(true);
		}
		// Summary:
		//      Check whether the PowerButtonDemoMenuItem is disposed or not.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetDisposed()
		{
			return m_bDisposed;
		}
		
		// Event raised when the menu item is clicked.
		public event PowerButtonDemoEnum.MenuItemClickHandler Click;
		public void raise_Click(System.Object sender, EventArgs e)
		{
            if (Click != null)
                 Click(sender, e);
		}
	
		// Event raised when the menu item is selected.
		public event PowerButtonDemoEnum.MenuItemSelectHandler Select;
		public void raise_Select(System.Object sender, EventArgs e)
		{
			if (Select != null)
				Select(sender, e);
		}
		
		// Event raised when the menu item is disposed.
		public new event PowerButtonDemoEnum.MenuItemDisposedHandler Disposed;
		public void raise_Disposed(System.Object sender, EventArgs e)
		{
			if (Disposed != null)
				Disposed(sender, e);
		}
		
		/// <summary>
		/// Disposes the sub-items first, then detaches this item from the parent's or the owner's
		/// collection, then raises Disposed.
		/// </summary>
		protected override void Dispose(bool bDisposing)
		{

			if (!m_bDisposed)
			{
				if (bDisposing)
				{
					// Disposing a child removes it from this collection through its own Dispose,
					// so the next child shifts down into slot i; i-- keeps the loop on that slot.
					// Example: with 3 children, slot 0 is disposed three times in a row until
					// Count reaches 0. A child already marked disposed is skipped and the loop
					// moves past it.
					if (MenuItems.Count > 0)
					{
						int i;

						for (i = 0; i < MenuItems.Count; i++)
						{
							if (MenuItems[i].GetDisposed() == false)
							{
								MenuItems[i].CallDispose();
								i--;
							}
						}
					}
					// A top-level item (no parent) is looked up in the owner's collection; an item
					// that was never given an owner stands in no collection.
					PowerButtonDemo pOwner = (PowerButtonDemo) m_ctlOwner;
					PowerButtonDemoMenuItemCollection CurrentCollection;

					if (this.GetParent() != null)
						CurrentCollection = GetParent().MenuItems;
					else
						CurrentCollection = (pOwner != null) ? pOwner.MenuItems : null;

					// The item is removed from its collection only after its children have been
					// disposed, and the Disposed event is raised only after that removal.
					DeleteItemFromCollection(CurrentCollection);
					raise_Disposed(this, null);
				}
				// Runs only on the first call; m_bDisposed is set afterwards, so later calls skip
				// all of this.
				base.Dispose(bDisposing);
			}
		   
			m_bDisposed = true;

		}
	}
}
