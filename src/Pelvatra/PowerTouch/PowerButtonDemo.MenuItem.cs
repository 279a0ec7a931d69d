#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace Pelvatra.PowerTouch
{
	#region InternalMenuItem class

	/// <summary>
	/// InternalMenuItem class
	/// </summary>
	/// <remarks>Overrides the MenuItem class and adds additional properties.</remarks>
	[System.Serializable]
	internal partial class InternalMenuItem : MenuItem
	{
		#region Members

		public Control		m_Owner;
		public PowerButtonDemoMenuItem	m_pbmiMenuItem = null;

		private PowerButtonDemoMenuItemCollection	m_miMenuItemCollection = null; // Collection of child menu items

		private bool	m_bHyperlink = false; // Hyperlink with the help string
		private string	m_strText;
		private string	m_strHyperlinkAddress = ""; // Hyperlink
		private Image	m_imgImage = null; // Display Image in Menuitems sidebar

		private int w;
		private int h;

		private static int s_nLastMenuID;
		private readonly int m_nOwnMenuID = System.Threading.Interlocked.Increment(ref s_nLastMenuID);

		#endregion

		#region Constructors

		public InternalMenuItem(string strText, System.Windows.Forms.Shortcut Shortcut, [MarshalAs(UnmanagedType.U1)] bool bShowShortcut,
			[MarshalAs(UnmanagedType.U1)] bool bHyperlink, string strHyperlinkAddress, [MarshalAs(UnmanagedType.U1)] bool bEnabled, [MarshalAs(UnmanagedType.U1)] bool bVisible,
			Image imgImage, PowerButtonDemoMenuItemCollection pMenuItemCollection)
			: base(strText, (System.EventHandler)null, Shortcut)
		{
			OwnerDraw		= true;
			m_strText		= strText;
			base.Shortcut	= Shortcut;
			ShowShortcut	= bShowShortcut;
			m_bHyperlink	= bHyperlink;
			m_strHyperlinkAddress	= strHyperlinkAddress;
			Enabled			= bEnabled;
			Visible			= bVisible;
			m_imgImage		= imgImage;
			m_miMenuItemCollection	= pMenuItemCollection;
		}

		#endregion
		
		#region Public Properties

		#region Decalred with BrowsableAttribute,DesignerSerializationVisibilityAttribute

		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.Menu.MenuItemCollection MenuItems
		{
			get
			{
				return base.MenuItems;
			}
		}

		[Browsable(false)]
		public int MenuItemID
		{
			get
			{
				// Where the platform gives menu items no command ID (-1), the item's own number
				// serves.
				return (base.MenuID != -1) ? base.MenuID : m_nOwnMenuID;
			}
		}

		[Browsable(false)]
		[DefaultValue(typeof(bool), "false")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsParent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return base.IsParent;
			}
		}

		#endregion

		#region Declared without BrowsableAttribute,DesignerSerializationVisibilityAttribute

		/// <summary>
		/// This property gets or sets the hyperlink of the menu item
		/// </summary>
		/// 
		[DefaultValue(typeof(bool), "false")]
		[Description("The hyperlink of the MenuItem.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Hyperlink
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bHyperlink;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bHyperlink = value;
			}
		}

		/// <summary>
		/// This property gets or sets the hyperlink address
		/// </summary>
		/// 
		[Description("The hyperlink address of the MenuItem.")]
		[DefaultValue(typeof(System.String), "")]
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

		/// <summary>
		/// This property gets or sets the sidebar image
		/// </summary>
		/// 
		[Description("The image to be displayed in MenuItems sidebar.")]
		[DefaultValue(typeof(System.Drawing.Image), "None")]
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

		/// <summary>
		/// This property gets the collection of child menu items
		/// </summary>
		/// 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PowerButtonDemoMenuItemCollection MenuItemCollection
		{
			get
			{
				// The child collection is created on first access, so this getter never returns
				// null.
				if (m_miMenuItemCollection == null)
					m_miMenuItemCollection = new PowerButtonDemoMenuItemCollection(); // Create instance of the collection

				return m_miMenuItemCollection;
			}
		}

		#endregion

		#endregion // #region Public Properties

		#region Protected Methods

		private string JoinItemText()
		{
			PowerButtonDemo		sampleMenu = (PowerButtonDemo)m_Owner;
			string			strText = base.Text;

			if (base.ShowShortcut && base.Shortcut != Shortcut.None)
			{
				// The 0x0002 character separates label from shortcut text; DrawText and
				// OnMeasureItem split on it, so the label itself must not contain it.
				strText += '\x0002';
				strText += KeyToString(Shortcut);
			}

			return strText;
		}

		private void ClearBackGround(DrawItemEventArgs e)
		{
			Brush brush = new SolidBrush(((PowerButtonDemo)m_Owner).MenuBackColor);
		
			e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
		}

		private void DrawSideBar(DrawItemEventArgs e)
		{
			Brush brush = SystemBrushes.Control;

			e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, 24, e.Bounds.Height);
		}

		private void DrawHiLite(DrawItemEventArgs e, Rectangle crcBounds)
		{
			Pen  pen =  new Pen( Color.FromArgb(49,106,197) );
			SolidBrush brush = new SolidBrush(Color.FromArgb(49,106,197));
			SolidBrush brushbk = new SolidBrush(((PowerButtonDemo)m_Owner).MenuSelectionBackColor);
			// Selected and hot-lit items get a one-pixel border in the fixed colour with the
			// selection colour filled inside it.
			if( ((e.State & DrawItemState.Selected) != 0) || ((e.State & DrawItemState.HotLight) != 0))
			{
				Rectangle crcFill = new Rectangle();
				crcFill.X = crcBounds.X;
				crcFill.Y = crcBounds.Y;
				crcFill.Width = crcBounds.Width;
				crcFill.Height = crcBounds.Height;
				e.Graphics.FillRectangle(brush, crcFill);
				crcFill.X = crcBounds.X + 1;
				crcFill.Y = crcBounds.Y + 1;
				crcFill.Width = crcBounds.Width - 2;
				crcFill.Height = crcBounds.Height - 2;
				e.Graphics.FillRectangle(brushbk, crcFill);
			}
			pen.Dispose();
			brush.Dispose();
			brushbk.Dispose();
		}

		private void DrawText(DrawItemEventArgs e, Rectangle crcBounds)
		{
			PowerButtonDemo  sampleMenu = (PowerButtonDemo)m_Owner;
			RectangleF		RectFText = new RectangleF();
			StringFormat	stringFormat;
			// Split with a limit of 2 gives one part when no shortcut is shown and two when one
			// is; only the second case draws the shortcut.
			string[]		straryStrings = this.JoinItemText().Split("\x0002".ToCharArray(),2);
			Color color = new Color();

			// In right-to-left layout the text rectangle is inset 20 on the left and narrowed by
			// 32; otherwise it is only narrowed by 20 on the right.
			if(((PowerButtonDemo)m_Owner).RightToLeft != RightToLeft.No)
				RectFText = new RectangleF(crcBounds.X + 20, crcBounds.Y, crcBounds.Width - 32, crcBounds.Height);
			else
				RectFText = new RectangleF(crcBounds.X, crcBounds.Y, crcBounds.Width - 20, crcBounds.Height);

			SolidBrush brush;
			brush = new SolidBrush(((PowerButtonDemo)m_Owner).MenuForeColor);

			stringFormat = new StringFormat(((PowerButtonDemo)m_Owner).RightToLeft == RightToLeft.No ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.HotkeyPrefix = HotkeyPrefix.Show;

			// Selection changes only the brush colour; a disabled state then sets it to gray, so
			// disabled wins over selected.
			if(((e.State & DrawItemState.Selected) != 0) || ((e.State & DrawItemState.HotLight) != 0))
				brush.Color = ((PowerButtonDemo)m_Owner).MenuSelectionForeColor;

			if((e.State & DrawItemState.Disabled) != 0)
			{
				color = SystemColors.GrayText;
				brush.Color = color;
			}

			e.Graphics.DrawString(straryStrings[0],
									sampleMenu.MenuFont,
									brush,
									RectFText,
									stringFormat);

			// Shortcut text is right-aligned in the same rectangle and is not drawn for items that
			// have children.
			if((straryStrings.Length == 2) && !(this.IsParent))
			{
				stringFormat.Alignment = StringAlignment.Far;
				e.Graphics.DrawString(straryStrings[1],
										sampleMenu.MenuFont,
										brush,
										RectFText,
										stringFormat);
			}

			stringFormat.Dispose();
			brush.Dispose();
		}

		private void DrawMenuItemBitmap(DrawItemEventArgs e, Rectangle crcBounds)
		{
			Bitmap		bm;
			Color	colorOpaque;
			Color	colorSelection;
			PowerButtonDemo sampleMenu = (PowerButtonDemo)m_Owner;
			
			if(m_imgImage != null)
			{
				// An image smaller than the rectangle is centred in it at its own size; a larger
				// one is scaled down to the rectangle.
				if(m_imgImage.Width < crcBounds.Width)
				{
					crcBounds.X = ((crcBounds.Width - m_imgImage.Width) / 2) + crcBounds.X;
					crcBounds.Width = m_imgImage.Width;
				}

				if(m_imgImage.Height < crcBounds.Height)
				{
					crcBounds.Y = ((crcBounds.Height - m_imgImage.Height) / 2) + crcBounds.Y;
					crcBounds.Height = m_imgImage.Height;
				}

				bm = new Bitmap(m_imgImage, crcBounds.Width, crcBounds.Height);
				colorSelection = sampleMenu.ImageTransparentColor;
				// The owner's ImageTransparentColor becomes transparent in the scaled copy, never
				// in the original image.
				bm.MakeTransparent(colorSelection);

				if((e.State & DrawItemState.Disabled) != 0)
				{
					
					colorOpaque = SystemColors.GrayText;
					// The disabled image is placed as if it were 16 by 16 and centred on that
					// size.
					ControlPaint.DrawImageDisabled(e.Graphics, bm, ((crcBounds.Width - 16)/2) + crcBounds.X, ((crcBounds.Height - 16)/2) + crcBounds.Y, colorOpaque);
				}
				else
				e.Graphics.DrawImage(bm, crcBounds, 0, 0, crcBounds.Width, crcBounds.Height, GraphicsUnit.Pixel);
				bm.Dispose();
			}
		}

		#endregion // #region Protected Methods

		#region Overridden Methods

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem (e);
			PowerButtonDemo	sampleMenu = (PowerButtonDemo)m_Owner;
			SizeF		sizeF;

			StringFormat stringFormat = new StringFormat();

			stringFormat.HotkeyPrefix = HotkeyPrefix.Hide;

			// The separator is replaced by a space so label and shortcut are measured as one run,
			// which sets the item width.
			sizeF = e.Graphics.MeasureString(this.JoinItemText().Replace('\x0002',' '), sampleMenu.MenuFont, new SizeF(), stringFormat);

			// An item whose label is exactly "-" is a separator and gets a fixed height of 6,
			// whatever the font.
			if(string.Compare(this.JoinItemText().Split("\x0002".ToCharArray(),2)[0], "-") == 0)
			{
				e.ItemHeight = 6;
			}
			else
			{
				SizeF sizeFLocalF = e.Graphics.MeasureString(this.JoinItemText().Replace('\x0002',' '), sampleMenu.MenuFont, new SizeF(), stringFormat);
				
				e.ItemHeight = (int)(sizeFLocalF.Height);
				
				// Text items are never shorter than 20 pixels, so a small font still leaves room
				// for the sidebar image.
				if(e.ItemHeight < 20) e.ItemHeight = 20;
			}

			// Width is text width plus 2 plus 38, never below 90, plus 22 when the sidebar is
			// shown. A 100-pixel label with a sidebar gives 100 + 2 + 38 + 22 = 162.
			e.ItemWidth = (int)(sizeF.Width) + 2;
			e.ItemWidth += 38;
			if(e.ItemWidth < 90)
				e.ItemWidth = 90;

			if(sampleMenu.MenuSidebar)e.ItemWidth += 22;


			stringFormat.Dispose();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			PowerButtonDemo		sampleMenu = (PowerButtonDemo)m_Owner;
			bool				bSidebar;
			Rectangle			crcText;
			Rectangle			crcSideBar;
			Pen					Ptemp;
			SolidBrush l_SolidBrushMenuItemBackColor;
			SolidBrush l_SolidBrushMenuSideBarColor;
			Rectangle crcBounds;

			// In right-to-left layout the 22-pixel sidebar sits on the right edge; otherwise it
			// sits on the left.
			if(sampleMenu.RightToLeft != RightToLeft.No)
			{
				crcSideBar = new Rectangle(e.Bounds.X + e.Bounds.Width - 22, e.Bounds.Y, 22, e.Bounds.Height);
			}
			else
			{
				crcSideBar = new Rectangle(e.Bounds.X, e.Bounds.Y, 22, e.Bounds.Height);
			}

			string strTmp = this.Text;
			bSidebar = sampleMenu.MenuSidebar;

			if(bSidebar)
			{
				// For right-to-left the text area ends where the sidebar starts; for left-to-right
				// it begins just after the sidebar.
				if(sampleMenu.RightToLeft != RightToLeft.No)
					crcText = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.X - crcSideBar.Width  + e.Bounds.Width, e.Bounds.Height);
				else
					crcText = new Rectangle(crcSideBar.Width + crcSideBar.X, e.Bounds.Y, e.Bounds.X - crcSideBar.X - crcSideBar.Width + e.Bounds.Width, e.Bounds.Height);
			}
			else
				crcText = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
			Rectangle crcSeparate = new Rectangle();

			//draw the menuitem backcolor

			l_SolidBrushMenuItemBackColor = new SolidBrush(((PowerButtonDemo)m_Owner).MenuBackColor);

			// The whole item is filled first so the sidebar, highlight and text paint over a known
			// background.
			e.Graphics.FillRectangle(l_SolidBrushMenuItemBackColor, e.Bounds);

			l_SolidBrushMenuSideBarColor = new SolidBrush(((PowerButtonDemo)m_Owner).MenuSidebarColor);

			if(bSidebar)
			{
				e.Graphics.FillRectangle(l_SolidBrushMenuSideBarColor, crcSideBar);
			}
			l_SolidBrushMenuItemBackColor.Dispose();
			l_SolidBrushMenuSideBarColor.Dispose();

			// Separators draw one line two pixels below the top, inset 3 on the left, and get no
			// highlight, image or text.
			if(string.Compare(this.Text, "-") == 0)
			{
				crcSeparate.X = crcText.X + 3;
				crcSeparate.Y = crcText.Y + 2;
				crcSeparate.Width = crcText.Width + crcText.X - 5;
				crcSeparate.Height = crcText.Height - 2;

				Ptemp = new Pen(((PowerButtonDemo)m_Owner).MenuSeparatorColor);

				e.Graphics.DrawLine(Ptemp, crcSeparate.X, crcSeparate.Y + 1, crcSeparate.Width + crcSeparate.X, crcSeparate.Y + 1);
				Ptemp.Dispose();
			}

			// The image rectangle is the sidebar shrunk by one pixel on each side, so a 22-pixel
			// sidebar gives a 20-pixel square.
			crcBounds = new Rectangle(crcSideBar.X + 1, crcSideBar.Y + 1, crcSideBar.Width -2, crcSideBar.Height-2);

			// The highlight covers the full item bounds, sidebar included, and is drawn before
			// image and text so both stay visible on it.
			if(string.Compare(this.Text, "-") != 0)
				DrawHiLite(e, e.Bounds);

			if(bSidebar && (m_imgImage != null) && (string.Compare(this.Text, "-") !=0 ))
				DrawMenuItemBitmap(e, crcBounds);
			
			// Text starts 6 pixels inside the text area.
			crcBounds = crcText;
			crcBounds.X = crcBounds.X + 6;

			if (string.Compare(this.Text, "-") != 0)
				DrawText(e, crcBounds);
			
		}

		protected override void OnSelect(EventArgs e)
		{
			// Selection is forwarded to the wrapping item; m_pbmiMenuItem must be set before the
			// menu is shown.
			m_pbmiMenuItem.raise_Select(m_pbmiMenuItem, e);
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			base.Dispose(bDisposing);
		}

		#endregion // #region Overridden Methods
	}

	#endregion // #region InternalMenuItem class

	internal class MenuCollectionEditor : UITypeEditor
	{

		private System.ComponentModel.Design.CollectionEditor reusableEditor = null;

		/// <summary>
		/// One CollectionEditor is created on first use and reused for edit style and painting
		/// queries.
		/// </summary>
		private System.ComponentModel.Design.CollectionEditor Instance
		{
			get
			{
				if (reusableEditor == null)
				{
					reusableEditor = new System.ComponentModel.Design.CollectionEditor(typeof(PowerButtonDemoMenuItemCollection));
				}

				return reusableEditor;
			}
		}


		//The method from which you can display a custom UI
		//to modify the specified object.
		public override object EditValue(
			ITypeDescriptorContext context,IServiceProvider provider, 
			object value)
		{
			// Editing uses a new CollectionEditor for each call rather than the cached one.
			UITypeEditor uiEditor = new System.ComponentModel.Design.CollectionEditor(typeof(PowerButtonDemoMenuItemCollection));

			return uiEditor.EditValue(context, provider, value);
		}


		//A method to tell whether the UI can be displayed for a given
		//context. You can choose not to provide a UI for different
		//types, and if the item is marked ReadOnly, you probably don't
		//want to allow it to be edited. The EditValue method won't
		//be called if this method returns false.
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return Instance.GetEditStyle(context);
		}

		//A method to tell whether the Value property of a PropertyDescriptor
		//can be painted. If this is true, Visual Studio will provide the
		//rectangle. If false, it won't.
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return Instance.GetPaintValueSupported(context);
		}

		//The actual method that does painting. It is called for each
		//item only if GetPaintValueSupported returns true.
		public override void PaintValue(PaintValueEventArgs e)
		{
			Instance.PaintValue(e);
		}

	}

	#region PowerButtonDemoMenuItemCollection class

	/// <summary>
	/// PowerButtonDemoMenuItemCollection class
	/// </summary>
	/// <remarks>
	/// This class extends the CollectionBase class to implement a custom collection of PowerButtonDemoMenuItem objects.
	/// </remarks>
	[Editor(typeof(MenuCollectionEditor), typeof(UITypeEditor))] 
	public class PowerButtonDemoMenuItemCollection : CollectionBase
	{
		#region Members

		private PowerButtonDemoMenuItem pParentMenuItem = null;
		private Control m_ctlOwner;

		#endregion // #region Members

		#region Constructors

		#endregion // #region Constructors

		#region Destructors

		#endregion // #region Destructors

		#region Implementation

		#region Private Methods
		
		/// <summary>
		/// Keeps the parent's IsParent flag in step with whether this collection has any items.
		/// </summary>
		private void RefreshItemIsParentProperty()
		{
			if(pParentMenuItem != null)
			{
				if(Count > 0)
				{
					pParentMenuItem.SetIsParent(true);
				}
				else
				{
					pParentMenuItem.SetIsParent(false);
				}
			}
		}

		#endregion

		#region Member functions used internally

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetParentMenuItem(PowerButtonDemoMenuItem pNewValue)
		{
			pParentMenuItem = pNewValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PowerButtonDemoMenuItem GetParentMenuItem()
		{
			return pParentMenuItem;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOwner(Control pNewValue)
		{
			m_ctlOwner = pNewValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control GetOwner()
		{
			return m_ctlOwner;
		}

		#endregion // #region Member functions used internally

		#region Public Properties

		/// <summary>
		/// This indexer is a collection of PowerButtonDemoMenuItem objects
		/// </summary>
		public PowerButtonDemoMenuItem this[int index]
		{
			get
			{
				// If you use the CollectionBase (instead of declaring a new
				// Collection class), you will need to cast the object
				// returned by the collection.
				return (PowerButtonDemoMenuItem)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		#endregion // #region Public Properties
		
		#region Overridden Methods

		/// <summary>
		/// Adds an item to the collection
		/// </summary>
		public int Add(PowerButtonDemoMenuItem value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// Adds an array of items to the collection
		/// </summary>
		public void AddRange(PowerButtonDemoMenuItem[] valuearr)
		{
			for (int i = 0; i < valuearr.Length; i++)
				List.Add(valuearr[i]);
		}

		/// <summary>
		/// Returns the index of an item in the collection
		/// </summary>
		public int IndexOf(PowerButtonDemoMenuItem value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts an item into the collection
		/// </summary>
		public void Insert(int index, PowerButtonDemoMenuItem value)
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Removes an item from the collection
		/// </summary>
		public void Remove(PowerButtonDemoMenuItem value)
		{
			List.Remove(value);
		}
		
		/// <summary>
		/// Tells whether the collection contains an item
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Contains(PowerButtonDemoMenuItem value)
		{
			// If value is not of type PowerButtonDemoMenuItem, this will return false.
			return List.Contains(value);
		}

		#region Protected Overridden Methods

		/// <remarks>
		/// OnClear, OnClearComplete, OnInsert, OnInsertComplete etc. are called before/after validation,
		/// insertion etc. takes place, and give the user a chance to do more pre/post-processing.
		/// If you override these methods, make sure to inherit from the CollectionBase class 
		/// (i.e. public class MyClass : CollectionBase{ }).
		/// </remarks>
		protected override void OnClear()
		{
			int nTempCount = Count;
		}

		protected override void OnClearComplete()
		{
			RefreshItemIsParentProperty();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			int iTempCount = Count;

			if(pParentMenuItem != null)
			{
				if(iTempCount > 0)
				{
					pParentMenuItem.SetIsParent(true);
				}
				else
				{
					pParentMenuItem.SetIsParent(false);
				}
				((PowerButtonDemoMenuItem)value).SetParent(pParentMenuItem);
			}

			// Items added under a separator are disposed after insertion and a message is shown,
			// but they still get the owner set below.
			if(value.GetType() == Type.GetType("Pelvatra.PowerTouch.PowerButtonDemoMenuItem"))
			{
				if(pParentMenuItem != null)
					if(string.Compare(pParentMenuItem.Text, "-") == 0)
					{
						MessageBox.Show("You cannot add submenu to a separator", "PowerButton Menu Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						((PowerButtonDemoMenuItem)value).CallDispose();
					}
				
				((PowerButtonDemoMenuItem)value).SetOwner(m_ctlOwner);
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			RefreshItemIsParentProperty();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			int nTempCount = Count;
		}

		protected override void OnInsert(int index, object value)
		{
			int nTempCount = Count;

			// Only the exact PowerButtonDemoMenuItem type is accepted; a derived type is rejected
			// too, because the type is compared by identity.
			if(value.GetType() != Type.GetType("Pelvatra.PowerTouch.PowerButtonDemoMenuItem"))
			{
				throw new ArgumentException("value must be of type PowerButtonDemoMenuItem.", "value"); 
			}
		}

		protected override void OnRemove(int index, object value)
		{
			int nTempCount = Count;

			if(value.GetType() != Type.GetType("Pelvatra.PowerTouch.PowerButtonDemoMenuItem"))
			{
				throw new ArgumentException("value must be of type PowerButtonDemoMenuItem.", "value");
			}
		}

		protected override void OnSet(int index, object oldValue, object newValue) 
		{
			int nTempCount = Count;

			if(newValue.GetType() != Type.GetType("Pelvatra.PowerTouch.PowerButtonDemoMenuItem"))
			{
				throw new ArgumentException("newValue must be of type PowerButtonDemoMenuItem.", "newValue");
			}
		}

		/// <summary>
		/// CollectionBase calls this before insert, set and remove, so the same exact-type rule
		/// applies to every change.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			int nTempCount = Count;

			if(value.GetType() != Type.GetType("Pelvatra.PowerTouch.PowerButtonDemoMenuItem"))
			{
				throw new ArgumentException("value must be of type PowerButtonDemoMenuItem.");
			}
		}

		#endregion // #region Protected Overridden Methods

		#endregion // #region Overridden Methods

		#region Protected Methods

		#endregion // #region Protected Methods

		#endregion // #region Implementation
	}

	#endregion // #region PowerButtonDemoMenuItemCollection class
}
