using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvatra.PowerTouch
{
    [Serializable()]
    [LicenseProvider(typeof(PowerButtonRegLicenseProvider))]
    [DefaultProperty("Text")]
    [DefaultEvent("Click")]
    [ToolboxBitmap(typeof(Control))]
    public partial class PowerButtonDemo : Control, IButtonControl
    {
        #region "Custom event delegates"

        // PowerButtonDemo (public)
        public event PowerButtonDemoEnum.ButtonToggledEventHandler ButtonToggled
        {
            // Handlers are kept in the private delegate field _pdButtonToggled.
            // raise_ButtonToggled tests that field for null before invoking it, and the other
            // three events below work the same way.
            add { _pdButtonToggled += value; }
            remove { _pdButtonToggled -= value; }
        }

        /// <summary>
        /// Handlers go into _pdWhileMouseDown and are invoked by raise_WhileMouseDown with the
        /// sender only, without a state value.
        /// </summary>
        public event PowerButtonDemoEnum.WhileMouseDownEventHandler WhileMouseDown
        {
            add { _pdWhileMouseDown += value; }
            remove { _pdWhileMouseDown -= value; }
        }

        /// <summary>
        /// MenuButtonPressed passes only the sender. MenuDropped below also passes a bool state,
        /// like ButtonToggled.
        /// </summary>
        public event PowerButtonDemoEnum.MenuButtonPressedHandler MenuButtonPressed
        {
            add { _pdMenuButtonPressed += value; }
            remove { _pdMenuButtonPressed -= value; }
        }

        public event PowerButtonDemoEnum.MenuDroppedHandler MenuDropped
        {
            add { _pdMenuDropped += value; }
            remove { _pdMenuDropped -= value; }
        }

        #endregion

        #region "Variable declarations..."

        /// <summary>
        /// Backing delegates for the four events. Each stays null until a handler is added, which
        /// is why every raise_ method tests for null first.
        /// </summary>
        private PowerButtonDemoEnum.ButtonToggledEventHandler _pdButtonToggled;
        private PowerButtonDemoEnum.WhileMouseDownEventHandler _pdWhileMouseDown;
        private PowerButtonDemoEnum.MenuButtonPressedHandler _pdMenuButtonPressed;
        private PowerButtonDemoEnum.MenuDroppedHandler _pdMenuDropped;

        // DataTypes
        private Color m_crMenuSelectionBackColor;
        /// <summary>
        /// Menu appearance settings are stored as System.Drawing.Color, unlike the packed button
        /// colors below. Their properties only store the value and never repaint the button.
        /// </summary>
        private bool m_bMenuSidebar;
        private Color m_crMenuSidebarColor;
        private Color m_crMenuForeColor;
        private Color m_crMenuSeparatorColor;
        private Color m_crMenuBackColor;
        private Font m_fntMenuFont;
        private Color m_crMenuSelectionForeColor;
        /// <summary>
        /// Created lazily by the MenuItems getter. CalculateMaxMenuHeight iterates this field
        /// directly, so the getter has to have run first.
        /// </summary>
        private PowerButtonDemoMenuItemCollection m_miMenuItems;

        /// <summary>
        /// From here on, button colors are packed into a uint with red in the low byte, green in
        /// the middle byte and blue in the high byte. Setters build the value as (B*256+G)*256+R
        /// and getters unpack it with ColorTranslator.FromWin32. For example, R=0x12, G=0x34,
        /// B=0x56 packs to 0x563412.
        /// </summary>
        private uint m_crBorderColor;
        private uint m_crBevelUpperShade;
        private uint m_crBevelLowerShade;
        private uint m_crImageTransparentColor;
        private uint m_crMouseInForeColor;
        private uint m_crToggleBackColor;
        private uint m_crToggleBorderColor;
        /// <summary>
        /// Never negative. At run time the Bevel setter also caps it at GetBevelMaxSize().
        /// </summary>
        private int m_nBevel;
        /// <summary>
        /// Holds only values defined in DialogResult, because the DialogResult setter ignores any
        /// others. GetResult returns it as an int.
        /// </summary>
        private System.Windows.Forms.DialogResult m_dr;
        /// <summary>
        /// Set by NotifyDefault. It can be true only when ShowDefaultBorder is on, the button is
        /// active and IsButtonTransparent is false.
        /// </summary>
        private bool m_bDefault;
        private bool m_bCoolButton;
        private string m_strTooltipText;
        /// <summary>
        /// True while the pointer is over the button. Many mouse-in setters repaint only when this
        /// is set, because their values are not visible otherwise.
        /// </summary>
        private bool m_bMouseIn;
        private bool m_bShowFocusBorder;
        private bool m_bUpdateFocus;
        private bool m_bShowDefaultBorder;
        private bool m_bStretchImage;
        /// <summary>
        /// When false at run time, the native window is disabled while the managed Enabled property
        /// stays true. Characters and key presses are dropped, and the MouseEnter event is not
        /// raised.
        /// </summary>
        private bool m_bActive;
        /// <summary>
        /// Normal-state border style. GetBorderStyle falls back to it whenever no pressed or
        /// mouse-in style applies.
        /// </summary>
        private PowerButtonDemoEnum.asdBorderStyle m_nBorderStyle;
        private uint m_crDisabledForeColor;
        private uint m_crDisabledBackColor;
        private uint m_crDisabledBorderColor;
        private uint m_crMouseInBackColor;
        private uint m_crMouseInBorderColor;
        private PowerButtonDemoEnum.asdBorderStyle m_nMouseInBorderStyle;
        private PowerButtonDemoEnum.asdTranslucentStyle m_nTranslucentStyle;
        private int m_nTranslucentLevel;
        private PowerButtonDemoEnum.asdImageStyle m_nImageStyle;
        private uint m_crDisabledImageTransparentColor;
        private uint m_crDownImageTransparentColor;
        private uint m_crMouseInImageTransparentColor;
        private PowerButtonDemoEnum.asdClickSound m_nMouseInSound;
        private string m_strMouseInSoundFile;
        private string m_strTextMargins;
        private string m_strImageMargins;
        private bool m_bEnableMouseInProperties;
        private bool m_bEnableDownProperties;
        private bool m_bTextWrap;
        private PowerButtonDemoEnum.asdBorderStyle m_nDownBorderStyle;
        private uint m_crDownBackColor;
        private uint m_crDownBorderColor;
        private uint m_crDownForeColor;
        private bool m_bEnableDisabledProperties;
        private bool m_bGradient;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nGradientStyleVariant;
        private uint m_crGradientColor1;
        private uint m_crGradientColor2;
        private bool m_bDisabledGradient;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nDisabledGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nDisabledGradientStyleVariant;
        private uint m_crDisabledGradientColor1;
        private uint m_crDisabledGradientColor2;
        private bool m_bMouseInGradient;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nMouseInGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nMouseInGradientStyleVariant;
        private uint m_crMouseInGradientColor1;
        private uint m_crMouseInGradientColor2;
        private bool m_bDownGradient;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nDownGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nDownGradientStyleVariant;
        private uint m_crDownGradientColor1;
        private uint m_crDownGradientColor2;
        private PowerButtonDemoEnum.asdImageStyle m_nMouseInImageStyle;
        private PowerButtonDemoEnum.asdImageStyle m_nDownImageStyle;
        private PowerButtonDemoEnum.asdImageEffect m_nImageEffectWhenMouseDown;
        private PowerButtonDemoEnum.asdImageEffect m_nImageEffectWhenMouseOver;
        private PowerButtonDemoEnum.asdImageStyle m_nDisabledImageStyle;
        private string m_strCornerStyle;
        private string m_strCornerRoundingLevel;
        private PowerButtonDemoEnum.asdClickSound m_nClickSound;
        /// <summary>
        /// Memory handles that LoadSoundFile fills, through a ref parameter, for the custom click
        /// and mouse-in sounds. PlayButtonSound locks a handle only for the duration of its
        /// PlaySoundW call.
        /// </summary>
        private IntPtr m_hgClickSoundMemory;
        private IntPtr m_hgMouseInSoundMemory;
        private string m_strClickSoundFile;
        /// <summary>
        /// True while the button is held down by the mouse or the space bar. Together with
        /// m_bTogglePressed it selects the Down colors, border, font and images.
        /// </summary>
        private bool m_bMousePressed;

        private bool m_bHyperlink;
        private bool m_bShowHyperlink;
        private string m_strHyperlinkAddress;
        private bool m_bVisited;
        private PowerButtonDemoEnum.asdXPColorScheme m_nXPColorScheme;
        private IntPtr m_hUnderlineFont;
        private bool m_bToggleButton;
        /// <summary>
        /// The toggle state. It is flipped when the space key is released in toggle mode, and
        /// cleared whenever ToggleButton is assigned or Active becomes false.
        /// </summary>
        private bool m_bTogglePressed;
        private bool m_bToggleAllowed;
        private bool m_bStopTabbing;
        /// <summary>
        /// The three *BorderColorCustom flags are set when a border color is assigned through its
        /// setter. IsXPBorderColorCustom picks one of them by the current state.
        /// </summary>
        private bool m_bBorderColorCustom;
        private bool m_bToggleBorderColorCustom;
        private Image m_imgMouseInImage;
        private Image m_imgDisabledImage;
        private Image m_imgDownImage;
        private Image m_imgUpImage;
        private Font m_fntMouseInFont;
        private Font m_fntDownFont;
        private Font m_fntDisabledFont;
        private int m_lActualPos;
        private int m_lMaskPos;
        private IntPtr m_osVer;
        private ToolTip m_tooltip;
        private License m_license;
        /// <summary>
        /// Set when the menu loop starts in OnMenuEnter and cleared by ShowContextMenu.
        /// IsOpenedMenuOfTypePowerButton looks for a button with this flag set.
        /// </summary>
        private bool m_bMenuShown;
        /// <summary>
        /// Set by OnMenuEnter and cleared on focus loss and in ShowContextMenu. The color,
        /// border-style and gradient helpers read it to draw a pressed menu button.
        /// </summary>
        private bool m_bMenuPressed;
        private bool m_bMenu;
        private bool m_bMenuAutoDrop;
        private uint m_crMenuButtonTriangleColor;
        private int m_nMenuButtonWidth;
        private bool m_bMouseButtonDown;
        private bool m_bShowMenuButtonTriangle;
        private PowerButtonDemoEnum.asdMenuAlignment m_nMenuAlignment;
        private PowerButtonDemoEnum.asdMenuAlignment m_nMenuButtonAlignment;
        private PowerButtonDemoEnum.asdMenuButtonStyle m_nMenuButtonStyle;
        /// <summary>
        /// Snapshot of the settings that SetOffice2003LookDefaults overwrites.
        /// SaveOldValuesBeforeOffice2003Look writes it and LoadOldValuesBeforeOffice2003Look reads
        /// it back.
        /// </summary>
        private bool m_bOldEnableDownProperties;
        private bool m_bOldEnableMouseInProperties;
        private bool m_bOldGradient;
        private bool m_bOldEnableDisabledProperties;
        private bool m_bOldDisabledGradient;
        private bool m_bOldMouseInGradient;
        private bool m_bOldDownGradient;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nOldGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nOldGradientStyleVariant;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nOldMouseInGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nOldMouseInGradientStyleVariant;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nOldDownGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nOldDownGradientStyleVariant;
        private PowerButtonDemoEnum.asdBorderStyle m_nOldBorderStyle;
        private PowerButtonDemoEnum.asdBorderStyle m_nOldMouseInBorderStyle;
        private PowerButtonDemoEnum.asdBorderStyle m_nOldDownBorderStyle;
        private PowerButtonDemoEnum.asdGradientFillStyle m_nOldDisabledGradientStyle;
        private PowerButtonDemoEnum.asdGradientStyleVariant m_nOldDisabledGradientStyleVariant;
        private uint m_crOldMouseInGradientColor1;
        private uint m_crOldMouseInGradientColor2;
        private uint m_crOldGradientColor1;
        private uint m_crOldGradientColor2;
        private uint m_crOldDownGradientColor1;
        private uint m_crOldDownGradientColor2;
        private uint m_crOldMouseInBorderColor;
        private uint m_crOldDownBorderColor;
        private uint m_crOldDisabledGradientColor1;
        private uint m_crOldDisabledGradientColor2;
        private uint m_crOldDisabledForeColor;
        private PowerButtonDemoEnum.asdAppearanceStyle m_nAppearanceStyle;
        /// <summary>
        /// One-shot flag read by the BorderColor setter. When it is set, the next changed color is
        /// stored without being marked custom and without a repaint, and the flag is then cleared.
        /// </summary>
        private bool m_bNoApply;
        private IntPtr m_hDll;
        /// <summary>
        /// Passed unchanged to Module.FillGradient. When it is zero, IsButtonTransparent treats a
        /// button with the All translucent style as transparent.
        /// </summary>
        private int m_bWin2k;
        private IntPtr m_cdcParentMemoryDC;
        private IntPtr m_cbmpBitmap;
        private IntPtr m_pcbmpOldBitmap;
        private PowerButtonDemoEnum.asdXPColorScheme m_nCurrentXPColorScheme;
        private bool m_bDownBorderColorCustom;
        private bool m_bMouseInBorderColorCustom;
        private uint m_uiTimeElapsed;
        private uint m_uiGracePeriod;
        private uint m_uiRepeatRate;
        private bool m_bEraseBkgnd;
        private IntPtr m_hCaptureWnd;
        /// <summary>
        /// Ignores auto-repeat, so only the first space key-down of a press pushes the button.
        /// </summary>
        private bool m_bSpacePressed;
        /// <summary>
        /// Cleared by NonMouseClick just before OnClick runs, which marks that click as not coming
        /// from the mouse.
        /// </summary>
        private bool m_bMouseClickType;
        private System.Windows.Forms.MouseButtons m_mbMousePressedButton;
        private ImageList m_ilImageList;
        private int m_nImageIndex;
        private ContentAlignment m_nTextAlign;
        private ContentAlignment m_nImageAlign;
        private ContentAlignment m_nMouseInImageAlign;
        private ContentAlignment m_nDownImageAlign;
        private ContentAlignment m_nDisabledImageAlign;
        private PowerButtonDemoEnum.asdFlatStyle m_nFlatStyle;
        private int m_nXPSchemeCount;
        /// <summary>
        /// Checked after the base key handlers return, because a handler may dispose the control
        /// during KeyDown, KeyUp or ButtonToggled.
        /// </summary>
        private bool m_bDisposed;
        #endregion

        #region "Native methods"
        
        private bool m_bIsMouseInSoundApplicable;
        
        private bool m_bIsleftAfterEnter;
        // check the mouse left after Enter
        
        // For ContextMenu...
        private bool m_bIsRightButtonPressed;
        
        // /This variable is needed to trak the enter event
        private bool m_bEnter;
        // for chechking whether it is entered or not
        
        private PelvatraDemoDialog frmDialog;
        /// <summary>
        /// Filled through a ref parameter by Module.CheckLicense in ShowDemoDialog, then passed to
        /// the dialog.
        /// </summary>
        private int m_iDaysCount;
        #endregion

        public System.Windows.Forms.MouseButtons GetMousePressedButton()
        {
            return m_mbMousePressedButton;
        }

        public int GetResult()
        {
            return (int)m_dr;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        public bool GetToggleState()
        {
            // Returns true only in toggle mode while the button is toggled down.
            if (m_bToggleButton && m_bTogglePressed)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  Returns the handle of the window at the desired point
        /// </summary>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern int WindowFromPoint(tagPOINT pt);

        /// <summary>
        /// Builds a ContextMenu from the given collection, recursing into sub-collections. Returns
        /// null when the collection is null or empty. Each source item is paired with a new
        /// InternalMenuItem that points back to the source item and to this button. The source item
        /// receives the internal item's handle and, once the item has been added, the menu ID that
        /// FindMenuItemById later matches against.
        /// </summary>
        public ContextMenu CreateContextMenu(PowerButtonDemoMenuItemCollection pMenuItems)
        {
            ContextMenu pmnuMenu;
            InternalMenuItem pmnuMenuItem;
            PowerButtonDemoMenuItem pMenuItem;

            if ((pMenuItems != null) && (pMenuItems.Count > 0))
            {
                pmnuMenu = new ContextMenu();
                foreach (PowerButtonDemoMenuItem tempLoopVar_pMenuItem in pMenuItems)
                {
                    pMenuItem = tempLoopVar_pMenuItem;
                    pmnuMenuItem = ConvertMenuItemToNewInternalItem(pMenuItem);
                    // Back-references from the internal item to its source item and its owning
                    // button. The source item then records the internal item's handle.
                    pmnuMenuItem.m_pbmiMenuItem = pMenuItem;
                    pmnuMenuItem.m_Owner = this;
                    pMenuItem.SetHandle(pmnuMenuItem.Handle);
                    
                    if ((pMenuItem.MenuItems != null) && (pMenuItem.MenuItems.Count > 0))
                    {
                        // Create the dropdown menu.
                        ContextMenu pmnuParent = CreateContextMenu(pMenuItem.MenuItems);

                        // A right-to-left button lets the submenu inherit its direction. Otherwise
                        // the submenu is forced left-to-right.
                        if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                        {
                            pmnuParent.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
                        }
                        else
                        {
                            pmnuParent.RightToLeft = System.Windows.Forms.RightToLeft.No;
                        }

                        if (pmnuParent.MenuItems.Count > 0)
                        {
                            // Move over the items from the newly created menuitem to the top level menu item.
                            while (pmnuParent.MenuItems.Count > 0)
                            {
                                // Adding a menu item to another menu takes it out of pmnuParent,
                                // so Count drops by one on each pass and index 0 is always the
                                // next item. Without that move the loop would never end.
                                pmnuMenuItem.MenuItems.Add(pmnuParent.MenuItems[0]);
                            }
                        }
                    }
                    
                    pmnuMenu.MenuItems.Add(pmnuMenuItem);
                    // The menu ID is read only after the item has joined pmnuMenu.
                    pMenuItem.SetMenuID(pmnuMenuItem.MenuItemID);
                }

                return pmnuMenu;
            }
            else
            {
                // Callers get null for a null or empty collection, for example when MenuItems is
                // empty, and must handle it.
                return null;
            }
        }

        #region Public Properties

        //***************************************************************************************
        // Control methods...
        //***************************************************************************************

        [Category("Border")]
        [Description("Returns/sets the PowerButton object border color")]
        public Color BorderColor
        {
            get { return ColorTranslator.FromWin32((int)m_crBorderColor); }
            set
            {
                // Compares the incoming color with the stored packed value. Assigning a value that
                // passes this test leaves m_bEnter, the custom flag and m_bNoApply unchanged.
                if (Color.FromArgb((int)m_crBorderColor) != value)
                {
                    m_crBorderColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                    m_bEnter = true;
                    // m_bNoApply lets one change through without marking the color custom and
                    // without a repaint. The flag is cleared after any change that passes the test
                    // above.
                    if (!m_bNoApply)
                    {
                        // To desiginate the user has changed the color if changed in design mode....
                        BorderColorCustom = true;
                        DrawTheButton();
                    }
                    m_bNoApply = false;
                }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton " + 
            "object has a smooth 3D effect.")]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "false")]
        public bool CoolButton
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bCoolButton; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bCoolButton = value;
                // Repaints only for the Standard flat style, or for System when the system style
                // resolves to Standard. Other styles are not repainted for this setting.
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Standard || 
                    (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System && SystemIsStandard()))
                    {
                    DrawTheButton();
                }
            }
        }

        [Category("Border")]
        [Description("Returns/sets the raised effect height for the PowerButton object when its " + 
            "Appearance property is set to 'ThreeD' or 'ThreeDWithMoush'.")]
        [DefaultValue(1)]
        public int Bevel
        {
            get { return m_nBevel; }
            set {
                // Negative values become 0. At run time the value is also capped at
                // GetBevelMaxSize(). For example, 10 with a maximum of 4 is stored as 4, while
                // design mode keeps 10.
                if (value < 0) {  value = 0; }
                
                m_nBevel = value;
                if (!DesignMode) {
                    m_nBevel = (GetBevelMaxSize() < m_nBevel) ? GetBevelMaxSize() : m_nBevel;
                }
                
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Standard || 
                    (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System && SystemIsStandard()))
                    { DrawTheButton(); }
            }
        }

        [Category("Border")]
        [Description("Returns/sets the bevel upper shade color for the PowerButton object when its " + 
            "Appearance property is set to 'ThreeD' or 'ThreeDWithMoush'.")]
        public Color BevelUpperShade
        {
            get { return ColorTranslator.FromWin32((int)m_crBevelUpperShade); }
            set {
                // Same redraw rule as CoolButton and Bevel. BevelLowerShade below follows it too.
                m_crBevelUpperShade = (uint)(value.B * 256 + value.G) * 256 + value.R;
                
                // Whether to redraw button or not depends upon the FlatStyle property...
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Standard || 
                    (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System && SystemIsStandard()))
                    { DrawTheButton(); }
            }
        }

        [Category("Border")]
        [Description("Returns/sets the bevel lower shade color for the PowerButton object when its " + 
            "Appearance property is set to 'ThreeD' or 'ThreeDWithMoush'.")]
        public Color BevelLowerShade
        {
            get { return ColorTranslator.FromWin32((int)m_crBevelLowerShade); }
            set {
                m_crBevelLowerShade = (uint)(value.B * 256 + value.G) * 256 + value.R;
                
                // Whether to redraw button or not depends upon the FlatStyle property...
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Standard || 
                    (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System && SystemIsStandard()))
                    { DrawTheButton(); }
            }
        }

        [Category("Image")]
        [Description("Returns/sets the color that enables the blending of the embedded " + 
            "image background color with the PowerButton object background color to provide " + 
            "a smooth appearance.")]
        public Color ImageTransparentColor
        {
            get { return ColorTranslator.FromWin32((int)m_crImageTransparentColor); }
            set {
                m_crImageTransparentColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                // Repaints only when an Image is assigned. An ImageList image alone does not
                // trigger a repaint here.
                if (m_imgUpImage != null) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the pop-up text that appears when the mouse pointer pauses " +  
            "over a PowerButton object.")]
        [Category("Appearance")]
        [DefaultValue("")]
        public string TooltipText
        {
            get { return m_strTooltipText; }
            set {
                // Null is stored as an empty string. m_tooltip is used without a null check, so it
                // must already exist when this setter runs.
                m_strTooltipText = value ?? string.Empty;
                // An empty text shows no tooltip.
                m_tooltip.SetToolTip(this, m_strTooltipText);
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether a dotted border is " + 
            "drawn inside the PowerButton object upon receiving the focus.") ]
        [Category("Border")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowFocusBorder 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bShowFocusBorder; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bShowFocusBorder = value;
                // Repaints in every state, because the focus border can be drawn on any state.
                DrawTheButton();
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether a thick border is " + 
            "drawn around the PowerButton object."    ) ]
        [Category("Border")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowDefaultBorder 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bShowDefaultBorder; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set
            {
                m_bShowDefaultBorder = value;
                DrawTheButton();
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton " + 
            "object receives events.")]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "true")]
        public bool Active 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bActive; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bActive = value;
                // Deactivating also clears any toggled-down state.
                if (!m_bActive) { m_bTogglePressed = false; }
                
                // Native enabling is adjusted only while the control is Enabled. EnableWindow with
                // 0 turns off the window's input while the managed Enabled stays true, so an
                // inactive button is still Enabled but leaves the tab order. In design mode the
                // window is always re-enabled. Reading Handle creates the window handle if it does
                // not exist yet.
                if (Enabled)
                {
                    if (!m_bActive && !DesignMode)
                    {
                        TabStop = false;
                        Module.EnableWindow(Handle.ToInt32(), 0);
                    }
                    else
                    {
                        TabStop = true;
                        Module.EnableWindow(Handle.ToInt32(), 1);
                    }
                }
                DrawTheButton();
            }
        }

        [Description("Returns/sets a sound (wav format) to be played upon clicking the " + 
            "PowerButton object.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdClickSound), "1")]
        public PowerButtonDemoEnum.asdClickSound ClickSound
        {
            get { return m_nClickSound; }
            set {
                m_nClickSound = value;
            }
        }

        [Description("Returns/sets a sound file (wav format) that is played upon clicking the " + 
            "PowerButton object.") ]
        [Category("Behavior")]
        [DefaultValue("")]
        [Editor(typeof(WaveFileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ClickSoundFile
        {
            get { return m_strClickSoundFile; }
            set {
                // The file name changes only when LoadSoundFile succeeds; on failure the previous
                // name stays. The loaded data goes into m_hgClickSoundMemory, which
                // PlayButtonSound plays for the Custom setting.
                if (LoadSoundFile(value, ref m_hgClickSoundMemory)) { m_strClickSoundFile = value ?? string.Empty; }
            }
        }

        [Description("Returns/sets the foreground color used to display the text when the mouse " + 
            "moves over the PowerButton object.")]
        [Category("Text")]
        public Color MouseInForeColor
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInForeColor); }
            set {
                m_crMouseInForeColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                // Repaints only while the pointer is over the button, because this color is used
                // only in that state.
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that determines whether the hyperlink mode is " +
            "active when the PowerButton object is clicked.") ]
        [Category("Hyperlink")]
        [DefaultValue(typeof(bool), "false")]
        public bool Hyperlink
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bHyperlink; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set { m_bHyperlink = value; DrawTheButton(); }
        }

        [Description("Returns/sets a Boolean value that determines whether to show the " + 
            "HyperlinkAddress property instead of the PowerButton object text.") ]
        [Category("Hyperlink")]
        [DefaultValue(typeof(bool), "false")]
        public bool ShowHyperlink
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bShowHyperlink; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bShowHyperlink = value;
                // Repaints only in hyperlink mode, because the flag has no effect on drawing
                // otherwise.
                if (m_bHyperlink) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the hyperlink destination address.") ]
        [Category("Hyperlink")]
        [DefaultValue("")]
        public string HyperlinkAddress
        {
            get { return m_strHyperlinkAddress; }
            set {
                m_strHyperlinkAddress = value ?? string.Empty;
                // Repaints only when the address is actually displayed, that is when both
                // Hyperlink and ShowHyperlink are set.
                if (m_bHyperlink && m_bShowHyperlink) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the color scheme that is associated with the 'XPStyle' " + 
            "Appearance.") ]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public PowerButtonDemoEnum.asdXPColorScheme XPColorScheme 
        {
            get { return m_nXPColorScheme; }
            set {
                m_nXPColorScheme = value;
                // The Office 2003 look takes its colours from the scheme, so it is applied again.
                if (m_nAppearanceStyle == PowerButtonDemoEnum.asdAppearanceStyle.Office2003Style) { SetOffice2003LookDefaults(); }
                else { DrawTheButton(); }
            }
        }

        [Description("Returns / sets the color scheme that is associated with the 'XPStyle' " + 
            "Appearance.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "false")]
        public bool ToggleButton
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bToggleButton; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bToggleButton = value;
                // ToggleButton and Menu exclude each other. Turning toggle mode on while Menu is
                // set reverts it to false and shows an error box, in design mode as well.
                if (m_bToggleButton && m_bMenu) {
                    m_bToggleButton = false;
                    MessageBox.Show("This property is invalid if Menu property is set to True", 
                        "Pelvatra PowerButton", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else {
                    // Every accepted assignment clears the toggled state before repainting, even
                    // when the value is unchanged.
                    m_bTogglePressed = false;
                    DrawTheButton();
                }
            }
        }

        [Category("Image")]
        [Description("Returns/sets the embedded image to be displayed in the PowerButton " + 
            "object when the mouse moves over the PowerButton object.") ]
        [DefaultValue(typeof(Image), "None")]
        public Image MouseInImage 
        {
            get { return m_imgMouseInImage; }
            set {
                if (value == null) {
                    m_imgMouseInImage = null;
                }
                else {
                    m_imgMouseInImage = value;
                }
                
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the embedded image to be displayed in the PowerButton " + 
            "object.") ]
        [Category("Image")]
        [DefaultValue(typeof(Image), "None")]
        public Image Image 
        {
            get { return m_imgUpImage; }
            set {
                if (value == null) {
                    m_imgUpImage = null;
                }
                else {
                    m_imgUpImage = value;
                }
                DrawTheButton();
            }
        }

        [Description("Returns/sets the embedded image to be displayed in the PowerButton " + 
            "object when it is disabled.") ]
        [Category("Image")]
        [DefaultValue(typeof(Image), "None")]
        public Image DisabledImage 
        {
            get { return m_imgDisabledImage; }
            set {
                if (value == null) {
                    m_imgDisabledImage = null;
                }
                else {
                    m_imgDisabledImage = value;
                }
                // The disabled image is drawn only while the control is disabled, so other states
                // skip the repaint.
                if (!this.Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the embedded image to be displayed in the PowerButton " + 
            "object when it is pressed down or toggled when the ToggleButton " + 
            "property is set to 'True'.") ]
        [Category("Image")]
        [DefaultValue(typeof(Image), "None")]
        public Image DownImage 
        {
            get { return m_imgDownImage; }
            set {
                if (value == null) {
                    m_imgDownImage = null;
                }
                else {
                    m_imgDownImage = value;
                }
                // Repaints for both a mouse press and a toggled-down state, since either one shows
                // the down image.
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the font for the text when the mouse moves over the " + 
            "PowerButton object.") ] 
        [Category("Text")]
        public Font MouseInFont
        {
            get { return m_fntMouseInFont; }
            set {
                m_fntMouseInFont = value;
                if (m_bMouseIn) {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets the PowerButton object border style.") ]
        [Category("Border")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdBorderStyle), "1")]
        public PowerButtonDemoEnum.asdBorderStyle BorderStyle 
        {
            get { return m_nBorderStyle; }
            set {
                m_nBorderStyle = value;
                DrawTheButton();
            }
        }

        [Description("Returns/sets the font for the PowerButton object text when the " + 
            "PowerButton object is disabled.") ]
        [Category("Text")]
        public Font DisabledFont
        {
            get { return m_fntDisabledFont; }
            set {
                m_fntDisabledFont = value;
                // Like the other Disabled setters, this repaints only while the control is
                // disabled.
                if (!this.Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the foreground color used to displaty the text when the " + 
            "PowerButton object is disabled.") ]
        [Category("Text")]
        public Color DisabledForeColor
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledForeColor); }
            set {
                m_crDisabledForeColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (!Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the PowerButton object background fill color when the " + 
            "PowerButton object is disabled.")]
        [Category("Appearance")]
        public Color DisabledBackColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledBackColor); }
            set {
                m_crDisabledBackColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (!Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the border color when the PowerButton object is disabled.") ]
        [Category("Border")]
        public Color DisabledBorderColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledBorderColor); }
            set {
                m_crDisabledBorderColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (!this.Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the PowerButton object background fill color when the " + 
            "mouse moves over the PowerButton object.")]
        [Category("Appearance")]
        public Color MouseInBackColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInBackColor); }
            set {
                m_crMouseInBackColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the PowerButton object border color when the mouse moves " + 
            "over the PowerButton object.")]
        [Category("Border")]
        public Color MouseInBorderColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInBorderColor); }
            set {
                m_crMouseInBorderColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                // Every assignment marks the mouse-in border color as custom, even when the value
                // is unchanged. IsXPBorderColorCustom reports that flag while the pointer is over
                // an up button.
                MouseInBorderColorCustom = true;
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the PowerButton object border style when the mouse moves " + 
            "over the PowerButton object.") ]
        [Category("Border")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdBorderStyle), "1")]
        public PowerButtonDemoEnum.asdBorderStyle MouseInBorderStyle 
        {
            get { return m_nMouseInBorderStyle; }
            set {
                m_nMouseInBorderStyle = value;
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the PowerButton's object translucency " + 
            "style." ) ]
        [Category("Appearance")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdTranslucentStyle), "0")]
        public PowerButtonDemoEnum.asdTranslucentStyle TranslucentStyle 
        {
            get { return m_nTranslucentStyle; }
            set {
                m_nTranslucentStyle = value;
                // SetTransparentWindow is applied before the repaint. The WS_EX_TRANSPARENT bit
                // from CreateParams follows only when the handle is recreated.
                SetTransparentWindow();
                DrawTheButton();
            }
        }

        [Description("Returns/sets the translucency level for the PowerButton object.") ]
        [Category("Appearance")]
        [DefaultValue(120)]
        public int TranslucentLevel 
        {
            get { return m_nTranslucentLevel; }
            set {
                m_nTranslucentLevel = value;
                // There is no range check here. A level of 0 with the All style makes
                // IsButtonTransparent return true.
                DrawTheButton();
            }
        }

        [Description("Returns/sets the drawing style for the embedded image in the PowerButton " + 
            "object.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageStyle), "0")]
        public PowerButtonDemoEnum.asdImageStyle ImageStyle 
        {
            get { return m_nImageStyle; }
            set {
                m_nImageStyle = value;
                DrawTheButton();
            }
        }

        [Description("Returns/sets the color that enables the blending of the embedded " + 
            "DisabledImage background color with the PowerButton object background " + 
            "color in order to provide a smooth appearance.") ]
        [Category("Image")]
        public Color DisabledImageTransparentColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledImageTransparentColor); }
            set {
                m_crDisabledImageTransparentColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (!this.Enabled && m_imgDisabledImage != null){ DrawTheButton(); }
            }
        }

        [Description("Returns/sets the color that enables the blending of the embedded " + 
            "DownImage background color with the PowerButton object background " + 
            "color in order to provide a smooth appearance.") ]
        [Category("Image")]
        public Color DownImageTransparentColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDownImageTransparentColor); }
            set {
                m_crDownImageTransparentColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMousePressed || m_bTogglePressed) {
                    if (m_imgDownImage != null) { DrawTheButton(); }
                }
            }
        }

        [Description("Returns/sets the color that enables the blending of the embedded " + 
            "MouseInImage background color with the PowerButton object background " + 
            "color in order to provide a smooth appearance.")]
        [Category("Image")]
        public Color MouseInImageTransparentColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInImageTransparentColor); }
            set {
                m_crMouseInImageTransparentColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMouseIn && m_imgMouseInImage != null) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a sound (wav format) to be played when the mouse moves " + 
            "over the PowerButton object.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdClickSound), "2")]
        public PowerButtonDemoEnum.asdClickSound MouseInSound 
        {
            get { return m_nMouseInSound; }
            set {
                m_nMouseInSound = value;
            }
        }

        [Description("Returns/sets a sound file (wav format) that is played when the mouse " + 
            "moves over the PowerButton object.") ]
        [Category("Behavior")]
        [DefaultValue("")]
        [Editor(typeof(WaveFileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MouseInSoundFile 
        {
            get { return m_strMouseInSoundFile; }
            set {
                // Same rule as ClickSoundFile: the name is kept only when LoadSoundFile succeeds,
                // and the data goes into m_hgMouseInSoundMemory.
                if (LoadSoundFile(value, ref m_hgMouseInSoundMemory)) { m_strMouseInSoundFile = value ?? string.Empty; }
            }
        }

        [Description("Returns/sets in one string value the spaces, in pixel, between the left, " + 
            "top, right and bottom PowerButton object edges and the edges of the text " + 
            "characters.") ]
        [Category("Text")]
        [DefaultValue("6;6;6;6")]
        public string TextMargins 
        {
            get { return m_strTextMargins; }
            set {
                // Null is stored as an empty string, so the field is never null.
                m_strTextMargins = value ?? string.Empty;
                
                DrawTheButton();
            }
        }

        [Description("Returns/sets in one string value the spaces, in pixel, between the left, " + 
            "top, right and the bottom PowerButton object edges and the edges of the " + 
            "embedded image.") ]
        [Category("Image")]
        [DefaultValue("6;6;6;6")]
        public string ImageMargins 
        {
            get { return m_strImageMargins; }
            set {
                m_strImageMargins = value ?? string.Empty;
                // Repaints only when some image applies to the state shown: the up image, or the
                // mouse-in, down or disabled image while the button is in that state. An ImageList
                // image alone does not count here.
                if (m_imgUpImage != null || (m_bMouseIn && m_imgMouseInImage != null) || 
                    (m_bMousePressed && m_imgDownImage != null) || (!this.Enabled && m_imgDisabledImage != null))
                    { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether 'MouseIn' properties " + 
            "are enabled and active.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "true")]
        public bool EnableMouseInProperties 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bEnableMouseInProperties; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bEnableMouseInProperties = value;
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether 'Down' properties " + 
            "are enabled and active.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "true")]
        public bool EnableDownProperties 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bEnableDownProperties; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bEnableDownProperties = value;
                
                // Repaints for both a held press and a toggled state, the two states the Down
                // settings cover.
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether 'Disabled' properties " + 
            "are enabled and active.") ]
        [Category("Behavior")]
        [DefaultValue(typeof(bool), "true")]
        public bool EnableDisabledProperties 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bEnableDisabledProperties; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bEnableDisabledProperties = value;
                // Reads base.Enabled, which is the same flag as Enabled, because this class does
                // not override it.
                if (!base.Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton object " 
            + "text will wrap automatically when there is more text than " + 
            "can fit on a single line.") ]
        [Category("Text")]
        [DefaultValue(typeof(bool), "false")]
        public bool TextWrap 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bTextWrap; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bTextWrap = value;
                DrawTheButton();
            }
        }

        [Description("Returns/sets the PowerButton object border style when the PowerButton " + 
            "object is pressed down or toggled when  the ToggleButton " + 
            "property is set to 'True'.") ]
        [Category("Border")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdBorderStyle), "1")]
        public PowerButtonDemoEnum.asdBorderStyle DownBorderStyle 
        {
            get { return m_nDownBorderStyle; }
            set {
                m_nDownBorderStyle = value;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the font for the text when the PowerButton object is " + 
            "pressed down or toggled when the ToggleButton property is set " + 
            "to 'True'.") ]
        [Category("Text")]
        public Font DownFont
        {
            get { return m_fntDownFont; }
            set {
                m_fntDownFont = value;
                // Unlike the other Down setters, a leftover m_bTogglePressed counts here only in
                // toggle mode.
                if (m_bMousePressed || (m_bToggleButton && m_bTogglePressed)) {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets the PowerButton object background fill color when " + 
            "the PowerButton object is pressed down or toggled in case the " + 
            "ToggleButton property is set to 'True'.")]
        [Category("Appearance")]
        public Color DownBackColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDownBackColor); }
            set {
                m_crDownBackColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the PowerButton object border color when the PowerButton " + 
            "object is pressed down or toggled in case the " + 
            "ToggleButton property is set to 'True'.") ]
        [Category("Border")]
        public Color DownBorderColor 
        {
            get { return ColorTranslator.FromWin32((int)m_crDownBorderColor); }
            set {
                m_crDownBorderColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                // Marks the down border color as custom on every assignment. IsXPBorderColorCustom
                // reports this flag while the button is pressed or toggled.
                this.DownBorderColorCustom = true;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the foreground color used to display the text when the " + 
            "PowerButton object is pressed down or toggled when the ToggleButton property " + 
            "is set to 'True'.") ]
        [Category("Text")]
        public Color DownForeColor
        {
            get { return ColorTranslator.FromWin32((int)m_crDownForeColor); }
            set {
                m_crDownForeColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton object " +
            "produces a gradient effect.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(bool), "false")]
        public bool Gradient
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bGradient; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bGradient = value;
                // When GradientStyle is XPStyle2, this forces GradientColor2 back to 16777215u on
                // every change of the flag, replacing any color set earlier.
                ResetGradientColor2ForXPStyle2();
                DrawTheButton();
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton " + 
            "object produces a gradient effect when it is disabled.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(bool), "false")]
        public bool DisabledGradient
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bDisabledGradient; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bDisabledGradient = value;
                ResetDisabledGradientColor2ForXPStyle2();
                
                // Repaints only while disabled with the disabled properties on, which are the
                // conditions IsDisabledGradientEnabled also checks.
                if (m_bEnableDisabledProperties && !this.Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton object " + 
            "produces a gradient effect when the mouse moves over it.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(bool), "false")]
        public bool MouseInGradient
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bMouseInGradient; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bMouseInGradient = value;
                ResetMouseInGradientColor2ForXPStyle2();
                
                // Follows IsMouseInGradientEnabled, which is always false in design mode, so the
                // designer never shows the mouse-in gradient.
                if (!DesignMode && m_bEnableMouseInProperties && m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton object " + 
            "produces a gradient effect when it is pressed down.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(bool), "false")]
        public bool DownGradient
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bDownGradient; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bDownGradient = value;
                ResetDownGradientColor2ForXPStyle2();
                
                if (!DesignMode && m_bEnableDownProperties) {
                    // Never repaints in design mode, where IsDownGradientEnabled is always false.
                    if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
                }
            }
        }

        [Category("Gradient")]
        [Description("Returns/sets the PowerButton object gradient color 1.") ]
        public Color GradientColor1
        {
            get { return ColorTranslator.FromWin32((int)m_crGradientColor1); }
            set {
                m_crGradientColor1 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                // IsGradientEnabled only checks the Gradient flag, so this repaints whenever
                // Gradient is on, whatever the state shown.
                if (IsGradientEnabled()) {  DrawTheButton(); }
            }
        }
        
        [Category("Gradient")]
        [Description("Returns/sets the PowerButton object gradient color 2.") ]
        public Color GradientColor2
        {
            get { return ColorTranslator.FromWin32((int)m_crGradientColor2); }
            set {
                // The reset runs before the assignment, so even under XPStyle2 the new value is
                // stored. It is replaced again only by the next change of Gradient, GradientStyle
                // or GradientColor2.
                ResetGradientColor2ForXPStyle2();
                m_crGradientColor2 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsGradientEnabled()) {  DrawTheButton(); }
            }
        }

        [Category("Gradient")]
        [Description("Returns/sets the gradient color 1 when the PowerButton object is disabled.")]
        public Color DisabledGradientColor1
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledGradientColor1); }
            set {
                m_crDisabledGradientColor1 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsDisabledGradientEnabled()) { DrawTheButton(); }
            }
        }
        
        [Category("Gradient")]
        [Description("Returns/sets the gradient color 2 when the PowerButton object is disabled.") ]
        public Color DisabledGradientColor2
        {
            get { return ColorTranslator.FromWin32((int)m_crDisabledGradientColor2); }
            set {
                // Same order as GradientColor2: the XPStyle2 reset runs first, then the assigned
                // value is stored.
                ResetDisabledGradientColor2ForXPStyle2();
                m_crDisabledGradientColor2 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsDisabledGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Category("Gradient")]
        [Description("Returns/sets the gradient color 1 when the mouse moves over the " + 
            "PowerButton object.") ]
        public Color MouseInGradientColor1
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInGradientColor1); }
            set { 
                m_crMouseInGradientColor1 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsMouseInGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Category("Gradient")]
        [Description("Returns/sets the gradient color 2 when the mouse moves over the " + 
            "PowerButton object.") ]
        public Color MouseInGradientColor2
        {
            get { return ColorTranslator.FromWin32((int)m_crMouseInGradientColor2); }
            set {
                ResetMouseInGradientColor2ForXPStyle2();
                m_crMouseInGradientColor2 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsMouseInGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Category("Gradient")]
        [Description("Returns/sets the gradient color 1 when the PowerButton " + 
            "object is pressed down.")]
        public Color DownGradientColor1
        {
            get { return ColorTranslator.FromWin32((int)m_crDownGradientColor1); }
            set {
                m_crDownGradientColor1 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsDownGradientEnabled()) { DrawTheButton(); }
            }
        }
        
        [Category("Gradient")]
        [Description("Returns/sets the gradient color 2 when the PowerButton " + 
            "object is pressed down.") ]
        public Color DownGradientColor2
        {
            get { return ColorTranslator.FromWin32((int)m_crDownGradientColor2); }
            set {
                ResetDownGradientColor2ForXPStyle2();
                m_crDownGradientColor2 = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (IsDownGradientEnabled()) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the PowerButton object gradient style.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientFillStyle), "0")]
        public PowerButtonDemoEnum.asdGradientFillStyle GradientStyle 
        {
            get { return m_nGradientStyle; }
            set {
                m_nGradientStyle = value;
                // Switching to XPStyle2 resets GradientColor2 immediately. Switching to another
                // style leaves the color as it was.
                ResetGradientColor2ForXPStyle2();
                if (IsGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the gradient style when the PowerButton " +
            "object is disabled.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientFillStyle), "0")]
        public PowerButtonDemoEnum.asdGradientFillStyle DisabledGradientStyle 
        {
            get { return m_nDisabledGradientStyle; }
            set {
                m_nDisabledGradientStyle = value;
                ResetDisabledGradientColor2ForXPStyle2();
                if (IsDisabledGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the gradient style when the mouse moves over the " + 
            "PowerButton object.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientFillStyle), "0")]
        public PowerButtonDemoEnum.asdGradientFillStyle MouseInGradientStyle 
        {
            get { return m_nMouseInGradientStyle; }
            set {
                m_nMouseInGradientStyle = value;
                ResetMouseInGradientColor2ForXPStyle2();
                if (IsMouseInGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the gradient style when the PowerButton " +
            "object is pressed down.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientFillStyle), "0")]
        public PowerButtonDemoEnum.asdGradientFillStyle DownGradientStyle 
        {
            get { return m_nDownGradientStyle; }
            set {
                m_nDownGradientStyle = value;
                ResetDownGradientColor2ForXPStyle2();
                if (IsDownGradientEnabled()) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the PowerButton object  gradient style variant.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientStyleVariant), "0")]
        public PowerButtonDemoEnum.asdGradientStyleVariant GradientStyleVariant 
        {
            get { return m_nGradientStyleVariant; }
            set {
                m_nGradientStyleVariant = value;
                // Variants only affect drawing while a gradient is painted, so the repaint follows
                // the matching Is...Enabled check.
                if (IsGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the gradient style variant when the PowerButton " +
            "object is pressed down object.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientStyleVariant), "0")]
        public PowerButtonDemoEnum.asdGradientStyleVariant DisabledGradientStyleVariant 
        {
            get { return m_nDisabledGradientStyleVariant; }
            set {
                m_nDisabledGradientStyleVariant = value;
                if (IsDisabledGradientEnabled()) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets the gradient style variant when the mouse moves over the " +
            "PowerButton object.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientStyleVariant), "0")]
        public PowerButtonDemoEnum.asdGradientStyleVariant MouseInGradientStyleVariant 
        {
            get { return m_nMouseInGradientStyleVariant; }
            set {
                m_nMouseInGradientStyleVariant = value;
                if (IsMouseInGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the gradient style variant when the PowerButton " +
            "object is pressed down object.") ]
        [Category("Gradient")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdGradientStyleVariant), "0")]
        public PowerButtonDemoEnum.asdGradientStyleVariant DownGradientStyleVariant 
        {
            get { return m_nDownGradientStyleVariant; }
            set {
                m_nDownGradientStyleVariant = value;
                if (IsDownGradientEnabled()) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the drawing style for the embedded MouseInImage in the " +
            "PowerButton object.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageStyle), "0")]
        public PowerButtonDemoEnum.asdImageStyle MouseInImageStyle 
        {
            get { return m_nMouseInImageStyle; }
            set {
                m_nMouseInImageStyle = value;
                // Mouse-in image style matters only while the pointer is over the button.
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the drawing style for the embedded DownImage in the " + 
            "PowerButton object.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageStyle), "0")]
        public PowerButtonDemoEnum.asdImageStyle DownImageStyle 
        {
            get { return m_nDownImageStyle; }
            set {
                m_nDownImageStyle = value;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the drawing style for the embedded DisabledImage in the " + 
            "PowerButton object.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageStyle), "0")]
        public PowerButtonDemoEnum.asdImageStyle DisabledImageStyle 
        {
            get { return m_nDisabledImageStyle; }
            set {
                m_nDisabledImageStyle = value;
                // Repaints only while the control is disabled.
                if (!Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the effect applied on the PowerButton object embedded " + 
            "image when the PowerButton object is pressed down or toggled when the " + 
            "ToggleButton property is set to 'True'.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageEffect), "0")]
        public PowerButtonDemoEnum.asdImageEffect ImageEffectWhenMouseDown 
        {
            get { return m_nImageEffectWhenMouseDown; }
            set {
                m_nImageEffectWhenMouseDown = value;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the effect applied on the PowerButton object embedded " + 
            "image when the mouse moves over the PowerButton object.") ]
        [Category("Image")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdImageEffect), "0")]
        public PowerButtonDemoEnum.asdImageEffect ImageEffectWhenMouseOver 
        {
            get { return m_nImageEffectWhenMouseOver; }
            set {
                m_nImageEffectWhenMouseOver = value;
                // The mouse-over effect is visible only while m_bMouseIn is set.
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }
        
        [Description("Returns/sets in one string value the corner style for all the " + 
            "PowerButton object corners.") ]
        [Category("Appearance")]
        [DefaultValue("0;0;0;0")]
        public string CornerStyle 
        {
            get { return m_strCornerStyle; }
            set {
                m_strCornerStyle = value ?? string.Empty;
                // SetControlRgn runs before the repaint. CornerRoundingLevel below does the same.
                SetControlRgn();
                DrawTheButton();
            }
        }

        [Description("Returns/sets in one string value the corner rounding level for all " + 
            "the PowerButton object corners.") ]
        [Category("Appearance")]
        [DefaultValue("1;1;1;1")]
        public string CornerRoundingLevel 
        {
            get { return m_strCornerRoundingLevel; }
            set {
                m_strCornerRoundingLevel = value ?? string.Empty;
                SetControlRgn();
                DrawTheButton();
            }
        }

        [Description("Returns/sets the PowerButton object appearance style.") ]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdAppearanceStyle), "0")]
        public PowerButtonDemoEnum.asdAppearanceStyle AppearanceStyle 
        {
            get { return m_nAppearanceStyle; }
            set {
                // Returning on an unchanged value stops a second Office 2003 assignment from
                // saving the Office 2003 values over the snapshot of the user's settings.
                if (m_nAppearanceStyle == value) { return; }
                m_nAppearanceStyle = value;
                // The Office 2003 look saves the settings it overwrites; the default style brings
                // them back.
                if (value == PowerButtonDemoEnum.asdAppearanceStyle.Office2003Style) {
                    SaveOldValuesBeforeOffice2003Look();
                    SetOffice2003LookDefaults();
                }
                else {
                    // Any style other than Office 2003 restores the snapshot, including a switch
                    // between two other styles, then repaints.
                    LoadOldValuesBeforeOffice2003Look();
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/Sets the alignment for the PowerButton object Menu button.") ]
        [Category("Menu")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdMenuAlignment), "1")]
        public PowerButtonDemoEnum.asdMenuAlignment MenuButtonAlignment 
        {
            get { return m_nMenuButtonAlignment; }
            set {
                m_nMenuButtonAlignment = value;
                // Menu button settings are drawn only when Menu is set, so they repaint only then.
                if (m_bMenu) { DrawTheButton(); }
            }
        }

        [Description("Returns/Sets the alignment for the PowerButton object Menu.") ]
        [Category("Menu")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdMenuAlignment), "0")]
        public PowerButtonDemoEnum.asdMenuAlignment MenuAlignment 
        {
            get { return m_nMenuAlignment; }
            set {
                // Stored without a repaint.
                m_nMenuAlignment = value;
            }
        }

        [Description("Returns/sets the PowerButton object menu button style.") ]
        [Category("Menu")]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdMenuButtonStyle), "0")]
        public PowerButtonDemoEnum.asdMenuButtonStyle MenuButtonStyle
        {
            get { return m_nMenuButtonStyle; }
            set {
                m_nMenuButtonStyle = value;
                if (m_bMenu) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the color for the direction arrow triangle inside the " +
            "PowerButton object Menu button.") ]
        [Category("Menu")]
        public Color MenuButtonTriangleColor
        {
            get { return ColorTranslator.FromWin32((int)m_crMenuButtonTriangleColor); }
            set {
                m_crMenuButtonTriangleColor = (uint)(value.B * 256 + value.G) * 256 + value.R;
                if (m_bMenu) {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets the width of the PowerButton object Menu button.") ]
        [Category("Menu")]
        [DefaultValue(17)]
        public int MenuButtonWidth
        {
            get { return m_nMenuButtonWidth; }
            set {
                m_nMenuButtonWidth = value;
                if (m_bMenu) {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton " + 
            "object menu side bar, which is located on the left side of the menu is visible.") ]
        [Category("Menu")]
        [DefaultValue(typeof(bool), "false")]
        public bool MenuSidebar 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bMenuSidebar; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set { m_bMenuSidebar = value;}
        }

        [Description("Returns/sets the PowerButton object menu background fill color.") ]
        [Category("Menu")]
        public Color MenuBackColor 
        {
            get { return (m_crMenuBackColor); }
            set { m_crMenuBackColor = value; }
        }

        [Description("Returns/sets the background color for the PowerButton object Menu " +
            "side bar, which is located on the left side of the menu.") ]
        [Category("Menu")]
        public Color MenuSidebarColor 
        {
            get { return (m_crMenuSidebarColor); }
            set {m_crMenuSidebarColor = value;}
        }

        [Description("Returns/sets the menu item separator color for the PowerButton " +
            "object menu.") ]
        [Category("Menu")]
        public Color MenuSeparatorColor 
        {
            get { return (m_crMenuSeparatorColor); }
            set {m_crMenuSeparatorColor = value;}
        }

        [Description("Returns/sets the font color for the PowerButton object menu items.") ]
        [Category("Menu")]
        public Color MenuForeColor 
        {
            get { return (m_crMenuForeColor); }
            set {m_crMenuForeColor = value;}
        }

        [Description("Returns/sets the item selection background color for the PowerButton " +
            "object menu.") ]
        [Category("Menu")]
        public Color MenuSelectionBackColor 
        {
            get { return (m_crMenuSelectionBackColor); }
            set {m_crMenuSelectionBackColor = value;}
        }

        [Description("Returns/sets the font for the PowerButton object Menu items.") ]
        [Category("Menu")]
        public Font MenuFont 
        {
            get { return m_fntMenuFont; }
            set {m_fntMenuFont = value;}
        }

        [Description("Returns/sets a Boolean value that indicates whether the PowerButton " +
            "object has a menu.") ]
        [Category("Menu")]
        [DefaultValue(typeof(bool), "false")]
        public bool Menu 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bMenu; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                // Mirrors the ToggleButton setter: Menu is reverted to false, with an error box,
                // while toggle mode is on.
                m_bMenu = value;
                if (m_bToggleButton && m_bMenu) {
                    m_bMenu = false;
                    MessageBox.Show("This property is invalid if ToggleButton property is set to True", 
                        "Pelvatra PowerButton", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets a Boolean value that determines whether to show the " +
            "direction arrow triangle inside the PowerButton object menu button.") ]
        [Category("Menu")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowMenuButtonTriangle
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bShowMenuButtonTriangle; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {
                m_bShowMenuButtonTriangle = value;
                if (m_bMenu) {
                    DrawTheButton();
                }
            }
        }

        [Description("Returns/sets the font color when a menu item is selected.") ]
        [Category("Menu")]
        public Color MenuSelectionForeColor 
        {
            get { return (m_crMenuSelectionForeColor); }
            set {m_crMenuSelectionForeColor = value;}
        }

        [Category("Menu")]
        [Editor(typeof(MenuCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PowerButtonDemoMenuItemCollection MenuItems
        {
            get
            {
                // The collection is created on first read. Every read also sets its parent menu
                // item to null and its owner to this button, so the getter never returns null.
                if (m_miMenuItems == null) {
                    m_miMenuItems = new PowerButtonDemoMenuItemCollection();
                }
                m_miMenuItems.SetParentMenuItem(null);
                m_miMenuItems.SetOwner(this);
                return m_miMenuItems;
            }
        }

        [Description("Returns/sets the ImageList object to be used for referencing an indexed " +
            "image stored within it so that it can be displayed inside the PowerButton " +
            "object.") ]
        [Category("Image")]
        [DefaultValue(typeof(ImageList), null)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ImageList ImageList
        {
            get {
                if (!(m_ilImageList == null)){ 
                    return m_ilImageList; 
                }
                else { 
                    return null; 
                }
            }
            set {
                if (value == null) { m_ilImageList = null; }
                else {
                    m_ilImageList = value;
                    
                    // In design mode, an index past the end is pulled back to the last image. With
                    // 3 images an index of 5 becomes 2, and an empty list gives -1.
                    if (DesignMode) {
                        int Count;
                        Count = m_ilImageList.Images.Count;
                        if (m_nImageIndex >= Count)
                            { m_nImageIndex = Count - 1; }
                    }
                }
                DrawTheButton();
            }
        }

        [Description("Returns/sets the image index for an image stored inside the referenced " +
            "ImageList object.") ]
        [Editor("System.Windows.Forms.Design.ImageIndexEditor", 
            typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Image")]
        [TypeConverter(typeof(ImageIndexConverter))]
        [DefaultValue(-1)]
        public int ImageIndex 
        {
            get { return m_nImageIndex; }
            set {
                // No range check here. At draw time IsUpImageListApplicable clamps the index to
                // the list.
                m_nImageIndex = value;
                DrawTheButton();
            }
        }

        [Description("Returns/Sets the alignment for the PowerButton object text.") ]
        [Category("Text")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlign 
        {
            get { return m_nTextAlign; }
            set {
                m_nTextAlign = value;
                DrawTheButton();
            }
        }

        [Description("Returns/Sets the alignment for the image displayed in the PowerButton " +
            "object.") ]
        [Category("Image")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment ImageAlign 
        {
            get { return m_nImageAlign; }
            set {
                m_nImageAlign = value;
                DrawTheButton();
            }
        }

        [Description("Returns/Sets the alignment for the image displayed in the PowerButton " +
            "object when the mouse moves over the PowerButton object.") ]
        [Category("Image")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment MouseInImageAlign 
        {
            get { return m_nMouseInImageAlign; }
            set {
                m_nMouseInImageAlign = value;
                if (m_bMouseIn) { DrawTheButton(); }
            }
        }

        [Description("Returns/Sets the alignment for the image displayed in the PowerButton " +
            "object when the PowerButton object is pressed down or toggled.") ]
        [Category("Image")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment DownImageAlign 
        {
            get { return m_nDownImageAlign; }
            set {
                m_nDownImageAlign = value;
                if (m_bMousePressed || m_bTogglePressed) { DrawTheButton(); }
            }
        }

        [Description("Returns/Sets the alignment for the image displayed in the PowerButton " +
            "object when the PowerButton object is disabled.") ]
        [Category("Image")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment DisabledImageAlign 
        {
            get { return m_nDisabledImageAlign; }
            set {
                m_nDisabledImageAlign = value;
                if (!Enabled) { DrawTheButton(); }
            }
        }

        [Description("Returns/sets the appearance style for the PowerButton object.")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(PowerButtonDemoEnum.asdFlatStyle), "4")]
        public PowerButtonDemoEnum.asdFlatStyle FlatStyle 
        {
            get { return m_nFlatStyle; }
            set {
                m_nFlatStyle = value;
                DrawTheButton();
            }
        }

        [Description("Returns/sets a Boolean value that indicates whether the menu drops " +
            "automatically when the mouse moves over the PowerButton object.") ]
        [Category("Menu")]
        [DefaultValue(typeof(bool), "false")]
        public bool MenuAutoDrop 
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bMenuAutoDrop; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set {m_bMenuAutoDrop = value;}
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(typeof(Image), "None")]
        [Category("Image")]
        public override Image BackgroundImage 
        {
            // BackgroundImage is hidden from the property grid: the getter returns null and
            // assignments are ignored.
            get { return null; }
            set { }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("This Property will Serialize m_bBorderColorCustom")]
        public bool BorderColorCustom
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bBorderColorCustom; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set { m_bBorderColorCustom = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("This Property will Serialize m_bMouseInBorderColorCustom")]
        public bool MouseInBorderColorCustom
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bMouseInBorderColorCustom; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set { m_bMouseInBorderColorCustom = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("This Property will Serialize m_bDownBorderColorCustom")]
        public bool DownBorderColorCustom
        {
            [return: MarshalAs(UnmanagedType.Bool)]
            get { return m_bDownBorderColorCustom; }
            [param: MarshalAs(UnmanagedType.Bool)]
            set { m_bDownBorderColorCustom = value; }
        }

        [Category("Behavior")]
        [DefaultValue(typeof(System.Windows.Forms.DialogResult), "None")]
        [Description("Returns/sets the dialog result produced in a modal form by " +
            "clicking the PowerButton object.") ]
        public virtual System.Windows.Forms.DialogResult DialogResult 
        {
            get { return m_dr; }
            set {
                // Values not defined in DialogResult are ignored. For example, (DialogResult)99
                // leaves the previous value.
                if (Enum.IsDefined(typeof(System.Windows.Forms.DialogResult), value)) { 
                    m_dr = value; 
                }
            }
        }

        #endregion

        public virtual void NotifyDefault([MarshalAs(UnmanagedType.Bool)] bool bDefault)
        {
            // The default border is kept only for an active, non-transparent button with
            // ShowDefaultBorder set. Otherwise bDefault is ignored and m_bDefault is cleared.
            if (m_bShowDefaultBorder && m_bActive && !IsButtonTransparent()) { m_bDefault = bDefault; }
            else { m_bDefault = false; }
            DrawTheButton();
        }

        public virtual void PerformClick()
        {
            // Does nothing for a disabled, inactive or hidden button. Invalidate here is the
            // private one below, which raises Invalidated instead of queueing a repaint.
            if (Enabled && m_bActive && Visible) {
                Invalidate();
                NonMouseClick(null);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PowerButtonDemoMenuItem SearchForMenuItem(PowerButtonDemoMenuItemCollection pColl, 
            string strShortcut)
        {
            PowerButtonDemoMenuItem firstFound;
            int N;

            // Depth first, in collection order. Parent items are only searched into, never
            // compared. Leaf items match when InternalMenuItem.KeyToString of their Shortcut
            // equals strShortcut, and the first match wins.
            if (pColl != null && pColl.Count > 0) {
                for (N = 0; N < pColl.Count; N++) {
                    if (pColl[N].IsParent) {
                        firstFound = SearchForMenuItem(pColl[N].MenuItems, strShortcut);
                        if (firstFound != null) {
                            return firstFound;
                        }
                    }
                    else {
                        if (InternalMenuItem.KeyToString(pColl[N].Shortcut).Equals(strShortcut)) {
                            return pColl[N];
                        }
                    }
                }
                return null;
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public bool IsFirstLevelMenuVisible()
        {
            int N;
            bool isvisible = false;

            // The MenuItems getter never returns null, so only the count matters here. One visible
            // top-level item is enough for true.
            if (MenuItems != null && MenuItems.Count > 0) {
                for (N = 0; N < MenuItems.Count; N++) {
                    if (MenuItems[N].Visible == true) {
                        isvisible = true;
                        break;
                    }
                }
                return isvisible;
            }
            else { return false; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PowerButtonDemo IsOpenedMenuOfTypePowerButton(Control ctlParent)
        {
            int lngIndx = 0;
            Control ctlTemp;
            PowerButtonDemo pTempPredecessor;

            if (ctlParent == null) {
                return null;
            }

            // Walks the control tree depth first and returns the first PowerButtonDemo whose menu
            // is shown. The match uses the exact runtime type name, so subclasses are not matched,
            // and the children of a PowerButtonDemo are not searched.
            for (lngIndx = 0; lngIndx < ctlParent.Controls.Count; lngIndx++) {
                ctlTemp = ctlParent.Controls[lngIndx];
                if (ctlTemp.GetType().ToString().Equals("Pelvatra.PowerTouch.PowerButtonDemo")) {
                    if (((PowerButtonDemo)ctlTemp).m_bMenuShown) {
                        return (PowerButtonDemo)ctlTemp;
                    }
                }
                else {
                    if (ctlTemp.Controls.Count > 0) {
                        pTempPredecessor = IsOpenedMenuOfTypePowerButton(ctlTemp);
                        if (pTempPredecessor != null)
                            return pTempPredecessor;
                    }
                }
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PowerButtonDemo SearchInsideActiveForm(Control pActiveForm, string strShortcut)
        {
            int lngIndx;
            Control ctlTemp;
            PowerButtonDemo pPowerButton;

            // A control with children is searched into rather than tested itself, so only leaf
            // controls can match. A match must be an active, enabled PowerButtonDemo, by exact
            // type name, with Menu set and a menu tree holding an item for strShortcut. The first
            // in control order wins. pActiveForm must not be null.
            for (lngIndx = 0; lngIndx < pActiveForm.Controls.Count; lngIndx++) {
                ctlTemp = pActiveForm.Controls[lngIndx];
                if (ctlTemp != null) {
                    if (ctlTemp.Controls.Count > 0) {
                        pPowerButton = SearchInsideActiveForm(ctlTemp, strShortcut);
                        if (pPowerButton != null) {
                            return pPowerButton;
                        }
                    }
                    else if (ctlTemp.GetType().ToString().Equals("Pelvatra.PowerTouch.PowerButtonDemo")
                        && ((PowerButtonDemo)ctlTemp).Active && ctlTemp.Enabled
                        && ((PowerButtonDemo)ctlTemp).Menu && ((PowerButtonDemo)ctlTemp).MenuItems != null
                        && ((PowerButtonDemo)ctlTemp).SearchForMenuItem(((PowerButtonDemo)ctlTemp).MenuItems, strShortcut) != null) {
                            return (PowerButtonDemo)ctlTemp;
                    }
                }
            }
            return null;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PelvatraDemoDialog GetDemoDialog()
        {
            return frmDialog;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowDemoDialog()
        {
            // CheckLicense fills m_iDaysCount through ref, and the dialog gets that count on
            // success or -1 otherwise. frmDialog is used without a null check, so it must already
            // exist.
            if (Module.CheckLicense(ref m_iDaysCount, frmDialog.GetValidationFlag()))
            {
                frmDialog.SetDaysCount(m_iDaysCount);
            }
            else
            {
                frmDialog.SetDaysCount(-1);
            }
            frmDialog.ResetValidationFlat();
            frmDialog.ShowDialog();
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case 0x0113:        // WM_TIMER
                    OnTimer(ref msg);
                    break;
                case 0x0003:        // WM_MOVE
                    // WM_MOVE is swallowed: returning here skips base.WndProc, so the base class
                    // never handles the message.
                    return;
                case 0x0085:        // WM_NCPAINT
                    // With the System flat style, every non-client paint reapplies the region and
                    // repaints the button before the base handles the message.
                    if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System){  SetControlRgn(); DrawTheButton();  }
                    break;
                case 0x0102:        // WM_CHAR
                    // Characters are dropped for an inactive button. In every other case the
                    // message still reaches the base.
                    if (!m_bActive) { 
                        return;
                    }
                    break;
                case 0x0211:        // WM_ENTERMENULOOP
                    // Entering and leaving the menu loop update the menu-pressed state, and both
                    // messages still reach base.WndProc.
                    OnMenuEnter();
                    break;
                case 0x0212:        // WM_EXITMENULOOP
                    OnMenuExit();
                    break;
            }
            base.WndProc(ref msg);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // Repaints before the base raises FontChanged. OnTextChanged below does the same for
            // Text.
            DrawTheButton();
            base.OnFontChanged(e);
        }
        
        protected override void OnTextChanged(EventArgs e)
        {
            DrawTheButton();
            base.OnTextChanged(e);
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            // The base handles the change first, then ReleaseParentMemoryDC runs, then the button
            // is drawn.
            ReleaseParentMemoryDC();
            DrawTheButton();
        }

        protected override void OnParentBackgroundImageChanged(EventArgs e)
        {
            ReleaseParentMemoryDC();
            // Unlike a parent back-color change, a parent background-image change repaints only a
            // transparent button.
            if (IsButtonTransparent()) {
                DrawTheButton();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Base background painting is skipped entirely, and DrawParentmemoryDC paints the
            // background instead.
            DrawParentmemoryDC();
        }

        protected override Size DefaultSize 
        {
            get {
                Size size;
                size = new Size();
                // A new instance is 87 by 25 pixels unless its size is set.
                size.Width = 87; size.Height = 25;
                return size;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        protected override bool ProcessMnemonic(char charCode)
        {
            // Mnemonics follow Control.IsMnemonic, so for Text "&Save" the key s matches. The
            // click is raised as a non-mouse click, and returning true stops further mnemonic
            // processing.
            if (Control.IsMnemonic(charCode, Text)) {
                Invalidate();
                NonMouseClick(null);
                return true;
            }
            return false;
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            IntPtr hdc;
            IntPtr pdc;
            IntPtr ptrWin;

            base.OnGotFocus(e);
            Invalidate();

            ptrWin = Handle;
            // The window DC must be released through ReleaseDC on every path. Module.DcFromHandle
            // wraps it for the focus-border drawing.
            hdc = Module.GetDC(ptrWin.ToInt32());
            pdc = Module.DcFromHandle(hdc);

            // The XP-like looks repaint on focus when the button is active and not transparent.
            // These are XPStyle, XPPopup under the mouse, and System on a non-standard system
            // style. Every active button then gets the focus border drawn with flag 1.
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.XPStyle || IsXPPopupApplicable() || 
                (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System &&	!SystemIsStandard())) {
                if (m_bActive && !IsButtonTransparent()) { DrawTheButton(); }
            }
            if (m_bActive) { DrawFocusBorder(pdc, 1); }

            Module.ReleaseDC(ptrWin.ToInt32(), hdc);
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            IntPtr pdc;
            IntPtr hdc;
            IntPtr ptrWin;

            // The private Invalidate only raises Invalidated. base.OnLostFocus runs last, after
            // the focus border is erased with flag 0 and the button is repainted.
            Invalidate();

            ptrWin = Handle;

            // Losing focus cancels the menu-pressed look before drawing.
            m_bMenuPressed = false;
            hdc = Module.GetDC(ptrWin.ToInt32());
            pdc = Module.DcFromHandle(hdc);

            DrawFocusBorder(pdc, 0);
            DrawTheButton();

            Module.ReleaseDC(ptrWin.ToInt32(), hdc);
            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // m_bIsleftAfterEnter is set on every enter. OnMouseEntered runs even when inactive,
            // but the MouseEnter event is raised only for an active button.
            m_bIsleftAfterEnter = true;
            Invalidate();
            OnMouseEntered();
            if (m_bActive) { base.OnMouseEnter(e); }
        }
        
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // KeyPress is suppressed completely for inactive buttons.
            if (m_bActive) { base.OnKeyPress(e); }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            int hPrevCapture;
            int bRestoreCapture;
            IntPtr ptrWin;
            IntPtr ptrDll;

            ptrWin = Handle;

            if (m_bActive) {
                // bRestoreCapture records whether this method took the mouse capture, so it hands
                // capture back only in that case.
                bRestoreCapture = 0;
                hPrevCapture = Module.GetCapture();
                if (e.KeyCode == Keys.Space) {
                    // Space pushes the button unless the menu is in drop-down style, where the
                    // button itself is never pushed.
                    if (!m_bMenu || !IsMenuStyleDropEnabled()) {
                        // Auto-repeat key-downs are ignored while m_bSpacePressed is set, so the
                        // press is drawn once.
                        if (!m_bSpacePressed) {
                            Invalidate();

                            m_bSpacePressed = true;
                            m_bMousePressed = true;
                            m_bMouseButtonDown = true;
                            DrawTheButton();

                            // Capture is taken only when another window, or none, holds it.
                            // hPrevCapture is kept so capture can be returned later.
                            if (hPrevCapture != ptrWin.ToInt32()) {
                                Module.SetCapture(ptrWin.ToInt32());
                                bRestoreCapture = 1;
                            }
                        }
                    }
                }
                base.OnKeyDown(e);
                
                // The base may raise KeyDown to a handler that disposes the control, so nothing
                // else runs in that case.
                if (!m_bDisposed)
                {
                    // If handlers moved the capture away during a space press this method started,
                    // a space key-up is sent to this window so OnKeyUp completes the press.
                    // Capture is then released and returned to its previous owner, if there was
                    // one.
                    if (Module.GetCapture() != Handle.ToInt32() && bRestoreCapture != 0
                        && e.KeyCode == Keys.Space) {
                        ptrDll = Handle;
                        // WM_KEYUP, VK_SPACE
                        Module.SendMessageW(ptrDll.ToInt32(), 257u, 32u, 0);
                        Module.ReleaseCapture();
                        if (hPrevCapture != 0) {
                            Module.SetCapture(hPrevCapture);
                        }
                    }
                }
            }
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (m_bActive) {
                base.OnKeyUp(e);
                if (!m_bDisposed) {
                    if (e.KeyCode == Keys.Space) {
                        // Same rule as key-down: in drop-down menu style the space release does
                        // nothing here.
                        if (!m_bMenu || !IsMenuStyleDropEnabled()) {
                            Invalidate();
                            m_bSpacePressed = false;
                            m_bMousePressed = false;
                            m_bMouseButtonDown = false;
                            
                            // The toggle state flips before DrawTheButton(true) and before
                            // ButtonToggled is raised, so handlers see the new state. Click
                            // follows.
                            if (m_bToggleButton) { m_bTogglePressed = !m_bTogglePressed; }
                            DrawTheButton(true);
                            
                            if (m_bToggleButton) { this.raise_ButtonToggled(this, m_bTogglePressed); }
                            // A ButtonToggled handler may dispose the control, in which case the
                            // click and the capture release are skipped.
                            if (!m_bDisposed) {
                                NonMouseClick(null);
                                Module.ReleaseCapture();
                            }
                        }
                    }
                }
            }
        }
        
        protected override unsafe void OnHandleDestroyed(EventArgs e)
        {
            // The window's timers end with it.
            Module.KillTimer((HWND__*)Handle, TIMER_WHILEMOUSEDOWN);
            Module.KillTimer((HWND__*)Handle, TIMER_MOUSELEAVE);
            // The base runs after both KillTimer calls, so Handle still refers to this window when
            // they run.
            base.OnHandleDestroyed(e);
        }
        
        protected override void OnBackColorChanged(EventArgs e)
        {
            // The XP-like looks do not repaint when BackColor changes. The base event is raised
            // either way.
            if (m_nFlatStyle != PowerButtonDemoEnum.asdFlatStyle.XPStyle && !IsXPPopupApplicable()) {
                DrawTheButton();
            }
            base.OnBackColorChanged(e);
        }
        
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Same rule as the Active setter: native enabling follows m_bActive only while
            // Enabled, and design mode always enables the window.
            if (Enabled)
            {
                if (!m_bActive && !DesignMode)
                {
                    TabStop = false;
                    Module.EnableWindow(Handle.ToInt32(), 0);
                }
                else
                {
                    TabStop = true;
                    Module.EnableWindow(Handle.ToInt32(), 1);
                }
            }
            DrawTheButton();
        }
        
        protected override void OnParentForeColorChanged(EventArgs e)
        {
            base.OnParentForeColorChanged(e);
            DrawTheButton();
        }

        protected override void OnParentFontChanged(EventArgs e)
        {
            base.OnParentFontChanged(e);
            DrawTheButton();
        }
        
        protected override CreateParams CreateParams
        {
            get {
                CreateParams cp = base.CreateParams;
                // Translucent styles 1 and 2 add the extended style 0x20 (WS_EX_TRANSPARENT) when
                // the handle is created. A change to TranslucentStyle takes effect only once the
                // handle is recreated.
                if ((int)m_nTranslucentStyle > 0 && (int)m_nTranslucentStyle <= 2) {
                    cp.ExStyle |= 0x20;
                }
                return cp;
            }
        }

        #region ContextMenu System
        #region Event raisers

        protected void raise_ButtonToggled(object sender, [MarshalAs(UnmanagedType.Bool)] bool State)
        {
            // A null delegate means no handlers are attached. The sender is passed through
            // unchanged, as in the other raisers.
            if (_pdButtonToggled!= null)
                _pdButtonToggled(sender, State);
        }

        protected void raise_WhileMouseDown(object sender)
        {
            if (_pdWhileMouseDown != null)
                _pdWhileMouseDown(sender);
        }

        protected void raise_MenuButtonPressed(object sender)
        {
            if (_pdMenuButtonPressed != null)
                _pdMenuButtonPressed(sender);
        }

        protected void raise_MenuDropped(object sender, [MarshalAs(UnmanagedType.Bool)] bool State)
        {
            if (_pdMenuDropped != null)
                _pdMenuDropped(sender, State);
        }
        #endregion

        // Private Supporting Methods

        private PowerButtonDemoMenuItem FindMenuItemById(PowerButtonDemoMenuItemCollection pMenuItems, int iRetCmd)
        {
            PowerButtonDemoMenuItem lPMenuItem;
            PowerButtonDemoMenuItem firstfoundItem;
            // Depth first. An item is compared by its menu ID before its children are searched, so
            // parent items can match too. The first hit in collection order wins, and null means
            // no item has that ID.
            if (pMenuItems != null && pMenuItems.Count != 0) {
                foreach (PowerButtonDemoMenuItem pMenuItem in pMenuItems) {
                    lPMenuItem = pMenuItem;
                    if (lPMenuItem.GetMenuID() == iRetCmd) {
                        return lPMenuItem;
                    }
                    else if (lPMenuItem.GetIsParent()) {
                        firstfoundItem = FindMenuItemById(lPMenuItem.MenuItems, iRetCmd);
                        if (firstfoundItem != null) {
                            return firstfoundItem;
                        }
                    }
                }
                return null;
            }
            else
                return null;
        }

        private void OnMenuEnter()
        {
            // ShowContextMenu sets m_bIsRightButtonPressed around its Show call, so a right-click
            // context menu does not show the button as menu-pressed.
            if (!m_bIsRightButtonPressed) {
                m_bMenuPressed = true;
                m_bMenuShown = true;
                DrawTheButton();
            }
        }

        private void OnMenuInit(ref Message msg)
        {
            
        }
        #region Native/misc. routines
        /// <summary>
        /// Lighten a color
        /// </summary>
        /// <param name="crColor">A colour</param>
        private uint GetLighterColor(uint crColor)
        {
            // Unpacks red, green and blue from the low three bytes and raises each by 6 percent,
            // rounded down and capped at 255. For example, 200 becomes 212, and 250 would become
            // 265, so it is stored as 255.
            byte R = ((byte)crColor), G = ((byte)(crColor >> 8)), B = ((byte)(crColor >> 16));

            int r, g, b;

            r = (int)((R) * 6 / 100);
            if (R + r > 255) { R = 255; }
            else { R = (byte)(R + r); }

            g = (int)((G) * 6 / 100);
            if (G + g > 255) { G = 255; }
            else { G = (byte)(G + g); }

            b = (int)((B) * 6 / 100);
            if (B + b > 255) { B = 255; }
            else { B = (byte)(B + b); }

            return (uint)(B * 256 + G) * 256 + R;
        }
        
        private unsafe void DrawImage(IntPtr pcdc, Image imgImage, CRect* crcBounds) 
        {
            DrawImage(pcdc, imgImage, crcBounds, 0);   // Added default value for Rotation Parameter
        }
        
        private void ShowContextMenu( System.Drawing.Point pt )
        {
            // set up menu....
                
            m_bMenuPressed = false;
            // All pressed and hover flags are cleared, so the repaint below draws the up state
            // before the menu opens.
            m_bMenuShown  = false;
            m_bMouseIn = false;
            
            // draw down....
            DrawTheButton();
            
            // display the menu....
            m_bIsRightButtonPressed = true;
            Capture = false;    // the popup menu takes the mouse, as on Windows
            ContextMenu.Show( this, pt );
            // The flag is set only for the Show call, during which OnMenuEnter ignores the menu
            // loop.
            m_bIsRightButtonPressed = false;
        }
        
        private void FillTheBackground(IntPtr pcdc, CRect Bounds)
        {
            FillTheBackground(pcdc, Bounds, false);   // Added default value for bIsLastCallForTheDraw Parameter
        }
        
        private uint GetParentBackColor()
        {
            if (this.Parent == null){
                // Without a parent, 0 is returned, with all three channels zero.
                return 0;
            }
            else{
                // Packed the same way as the m_cr fields, so it can be compared with and mixed
                // with them.
                Color c = this.Parent.BackColor;
                return (uint)(c.B * 256 + c.G) * 256 + c.R;
            }
        }
        
        private uint GetButtonBorderColor()
        {
            // Priority: disabled with disabled properties on; then a pressed push-and-drop menu,
            // which uses the normal border; then pressed, toggled or a pressed drop-down menu,
            // which uses the down border only when down properties are on; then mouse-in; then
            // normal. A pressed button with down properties off falls through to the mouse-in or
            // normal color.
            if (!this.Enabled && m_bEnableDisabledProperties) {
                return m_crDisabledBorderColor;
            }
            else if (m_bMenuPressed && IsMenuStylePushDropEnabled() && m_bEnableDownProperties) {
                return m_crBorderColor;
            }
            else if (m_bMousePressed || m_bTogglePressed || 
                (m_bMenuPressed && IsMenuStyleDropEnabled())) {
                if (m_bEnableDownProperties) {
                    return m_crDownBorderColor;
                }
            }
            
            if (m_bMouseIn && m_bEnableMouseInProperties) {
                return m_crMouseInBorderColor;
            }
            else {
                return m_crBorderColor;
            }
        }

        private void DrawTheButton()
        {
            DrawTheButton(false);  // Added default value for bIsLastCallForTheDraw Parameter
        }

        private unsafe void DrawTheButton(IntPtr pcdc, CRect* crcBounds)
        {
            DrawTheButton(pcdc, crcBounds, false);    // Added default value for bIsLastCallForTheDraw Parameter
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsMouseInGradientEnabled()
        {
            // The mouse-in gradient needs the gradient flag, the mouse-in properties and the
            // pointer over the button, and never applies in design mode.
            if (m_bMouseInGradient && m_bEnableMouseInProperties) {
                if (!DesignMode && m_bMouseIn) {
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsDownGradientEnabled()
        {
            if (m_bDownGradient && m_bEnableDownProperties) {
                if (!DesignMode) {
                    // A leftover toggle flag counts only in toggle mode, so a button pressed by
                    // the mouse alone is enough outside it.
                    if (m_bMousePressed || (m_bToggleButton && m_bTogglePressed)) {
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsDisabledGradientEnabled()
        {
            if (m_bDisabledGradient && m_bEnableDisabledProperties && !this.Enabled) {
                return true;
            }
            else {
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsGradientEnabled()
        {
            // Only the flag is checked, with no state or design-mode test, unlike the three checks
            // above.
            return m_bGradient;
        }

        private void ResetGradientColor2ForXPStyle2()
        {
            // XPStyle2 uses a fixed second color: 16777215u is written over whatever was set. The
            // next three helpers do the same for the mouse-in, disabled and down states.
            if (m_nGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle2) {
                m_crGradientColor2 = 16777215u;
            }
        }

        private void ResetMouseInGradientColor2ForXPStyle2()
        {
            if (m_nMouseInGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle2) {
                m_crMouseInGradientColor2 = 16777215u;
            }
        }

        private void ResetDisabledGradientColor2ForXPStyle2()
        {
            if (m_nDisabledGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle2) {
                m_crDisabledGradientColor2 = 16777215u;
            }
        }

        private void ResetDownGradientColor2ForXPStyle2()
        {
            if (m_nDownGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle2) {
                m_crDownGradientColor2 = 16777215u;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool GradientBackground(IntPtr pcdc, CRect Bounds)
        {
            // Order: the disabled gradient first. A disabled button with disabled properties on
            // but no disabled gradient returns false. Otherwise XP-like looks with an XP gradient
            // style and Gradient on use DrawGradientXPStylesOnXPAppearance, and everything else
            // goes through DrawNonXPGradientStyles.
            if (IsDisabledGradientEnabled()) {
                int lngFlatStyle;
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                    // System resolves to 2 when SystemIsStandard() holds and to 4 otherwise. Other
                    // styles pass their own enum value. Each gradient helper below uses the same
                    // mapping.
                    lngFlatStyle = SystemIsStandard() ? 2 : 4;
                }
                else {
                    lngFlatStyle = (int)m_nFlatStyle;
                }

                // The argument after m_bWin2k is 0 here and for the normal gradient. The down and
                // mouse-in fills pass 1 and 2.
                Module.FillGradient(pcdc, Bounds, (short)m_nDisabledGradientStyle, (short)m_nDisabledGradientStyleVariant, m_crDisabledGradientColor1, m_crDisabledGradientColor2, m_hDll, m_bWin2k, 0, (short)lngFlatStyle, false);
                return true;
            }
            else if (!base.Enabled && m_bEnableDisabledProperties){
                return false;
            }
            else {
                //XPStyle and when Mouse in (with XPPopup)
                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.XPStyle || IsXPPopupApplicable() || 
                    (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System && !SystemIsStandard())) {
                    // An XP gradient style reaches the XP painter only while Gradient is on.
                    // Otherwise it falls through to the non-XP selection below.
                    if (m_nGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle1 ||
                        m_nGradientStyle == PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle2) {
                        if (IsGradientEnabled()) {
                            return DrawGradientXPStylesOnXPAppearance(pcdc, Bounds);
                        }
                    }
                }
                return DrawNonXPGradientStyles(pcdc, Bounds);
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawNonXPGradientStyles(IntPtr pcdc, CRect Bounds)
        {
            // A pressed push-and-drop menu has its own gradient. Otherwise an up button uses the
            // mouse-in or normal gradient, and any pressed, toggled or drop-down-pressed button
            // uses the down gradient.
            if (m_bMenuPressed && IsMenuStylePushDropEnabled()) {
                return DrawMenuButtonGradient(pcdc, Bounds);
            }
            else if (!m_bMousePressed && !(m_bToggleButton && m_bTogglePressed) &&
                !(m_bMenuPressed && IsMenuStyleDropEnabled())) {
                if (m_bMouseIn) { return DrawMouseInGradient(pcdc, Bounds); }
                else { return DrawGradient(pcdc, Bounds); }
            }
            else { return DrawDownGradient(pcdc, Bounds); }
        }

        /// <summary>
        /// Returns a new bitmap of dwWidth by dwHeight with the pixels of hBitmap, each darkened
        /// (bDarker) or lightened, except pixels equal to crTrans, which are copied unchanged. The
        /// work uses two memory DCs compatible with the screen DC, and all three DCs are released
        /// before returning. The caller owns the returned bitmap. IntPtr.Zero comes back when a DC
        /// or the bitmap cannot be created.
        /// </summary>
        private IntPtr CreateDarkerOrLighterBitmap(IntPtr hBitmap, uint dwWidth, uint dwHeight, uint crTrans, [MarshalAs(UnmanagedType.Bool)] bool bDarker)
        {
            IntPtr hTargetdc;
            IntPtr hScreenDC;
            IntPtr hSourcedc;
            IntPtr hTargetBitmap;
            uint dwCurrentPixel;
            int x, y;
            uint crColor;

            hScreenDC = Module.GetDC(0);
            if (hScreenDC == IntPtr.Zero) {
                //Can't get the screen DC.
                return IntPtr.Zero;
            }

            hTargetdc = Module.CreateCompatibleDC(hScreenDC);
            if (hTargetdc == IntPtr.Zero) {
                //Because we lock the screen above, so we must release it first.
                Module.ReleaseDC(0, hScreenDC);
                return IntPtr.Zero;
            }

            hSourcedc = Module.CreateCompatibleDC(hScreenDC);
            if (hSourcedc == IntPtr.Zero) {
                Module.DeleteDC(hTargetdc);
                Module.ReleaseDC(0, hScreenDC);
                return IntPtr.Zero;
            }

            hTargetBitmap = Module.CreateCompatibleBitmap(hScreenDC, (int)dwWidth, (int)dwHeight);  //The bitmap will return by the end of the procedure.
            IntPtr pPrevTargetBitmap = IntPtr.Zero;
            IntPtr pPrevSourceBitmap = IntPtr.Zero;
            if (hTargetBitmap != IntPtr.Zero) {
                // The previous selections are kept and selected back before the DCs are deleted,
                // so neither bitmap is still selected into a DC afterwards.
                pPrevTargetBitmap = Module.SelectObject(hTargetdc, hTargetBitmap);
                pPrevSourceBitmap = Module.SelectObject(hSourcedc, hBitmap);
                
                // Each pixel takes one GetPixel and one SetPixel call, so the cost grows with
                // width times height.
                for (y = 0; y < dwHeight; y++) {
                    for (x = 0; x < dwWidth; x++) {
                        dwCurrentPixel = Module.GetPixel(hSourcedc, x, y);
                        // Pixels exactly equal to crTrans keep their value, so the key color stays
                        // exact in the result.
                        if (dwCurrentPixel != crTrans) {
                            if (bDarker) {
                                crColor = DarkenColor(dwCurrentPixel);
                            }
                            else {
                                crColor = LighterColor(dwCurrentPixel);
                            }
                            Module.SetPixel(hTargetdc, x, y, crColor);
                        }
                        else {
                            Module.SetPixel(hTargetdc, x, y, dwCurrentPixel);
                        }
                    }
                }

                Module.SelectObject(hTargetdc, pPrevTargetBitmap);
                Module.SelectObject(hSourcedc, pPrevSourceBitmap);
            }

            Module.DeleteDC(hTargetdc);
            Module.DeleteDC(hSourcedc);
            Module.ReleaseDC(0, hScreenDC);
            return hTargetBitmap;
        }

        private uint LighterColor(uint crColor)
        {
            double dblVal;
            byte R, G, B;
            byte r = ((byte)crColor);
            byte g = ((byte)(crColor >> 8));
            byte b = ((byte)(crColor >> 16));

            // Each channel grows by 25 percent and is capped at 255. For example, 100 becomes 125,
            // and 220 would become 275, so it is stored as 255.
            dblVal = ((uint)r);
            dblVal = dblVal * 0.25d + dblVal;
            if (dblVal > 255) { R = 255; }
            else { R = (byte)((uint)dblVal & 255); }

            dblVal = ((uint)g);
            dblVal = dblVal * 0.25d + dblVal;
            if (dblVal > 255) { G = 255; }
            else { G = (byte)((uint)dblVal & 255); }

            dblVal = ((uint)b);
            dblVal = dblVal * 0.25d + dblVal;
            if (dblVal > 255) { B = 255; }
            else { B = (byte)((uint)dblVal & 255); }

            return (uint)(B * 256 + G) * 256 + R;
        }

        private uint DarkenColor(uint crColor)
        {
            double r, g, b;
            byte R = ((byte)crColor);
            byte G = ((byte)(crColor >> 8));
            byte B = ((byte)(crColor >> 16));

            // The high byte is read into r and the low byte into b, and they are written back in
            // the same order, so each channel keeps its place. Each is cut by 25 percent and
            // rounded down. For example, red 64, green 100 and blue 200 become 48, 75 and 150.
            r = (uint)B;
            g = (uint)G;
            b = (uint)R;
            
            return (uint)((((uint)(r - r * 0.25)) & 255) * 256 + 
                (((uint)(g - g * 0.25)) & 255)) * 256 + (((uint)(b - b * 0.25)) & 255);
        }

        // Plays the mouse-in or the click sound: nSound is its setting, hgSoundMemory the
        // custom .wav that LoadSoundFile loaded for it.
        private unsafe void PlayButtonSound(PowerButtonDemoEnum.asdClickSound nSound, IntPtr hgSoundMemory)
        {
            // An nSound of 0 plays nothing. Custom plays from the memory that LoadSoundFile
            // loaded, locked only for the PlaySoundW call, and is skipped when no file was loaded.
            // Every other value plays the resource whose ID is the value plus 100 from
            // Module.g_hInstance.
            if (nSound != 0) {
                if (nSound == PowerButtonDemoEnum.asdClickSound.Custom) {
                    if (hgSoundMemory != IntPtr.Zero) {
                        IntPtr ptrTemp;
                        ptrTemp = Module.GlobalLock(hgSoundMemory);
                        // SND_MEMORY | SND_ASYNC
                        Module.PlaySoundW(IntPtr.Add(ptrTemp, 4), 0, 5u);
                        Module.GlobalUnlock(hgSoundMemory);
                    }
                }
                else {
                    // SND_RESOURCE | SND_ASYNC
                    Module.PlaySoundW((ushort)((int)nSound + 100), Module.g_hInstance, 0x40005u);
                }
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsButtonTransparent()
        {
            // Only the All translucent style can count as transparent, and only at level 0 or when
            // m_bWin2k is 0.
            if (m_nTranslucentStyle == PowerButtonDemoEnum.asdTranslucentStyle.All) {
                if ((m_nTranslucentLevel == 0) || (m_bWin2k == 0)) {
                    return true;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsRoundedStyleApplied()
        {
            int N;
            int lngTemp = 0;
            // Checks corner indexes 0 to 3 of CornerStyle through ParseIndexData. Any nonzero
            // entry counts as a rounded corner.
            for (N = 0; N <= 3; N++) {
                lngTemp = ParseIndexData(m_strCornerStyle, (short)N);
                if (lngTemp != 0) {
                    return true;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsRoundedAndLevel2()
        {
            int N;
            int lngTemp = 0;
            int lngTemp2 = 0;
            // True when some corner both has a nonzero CornerStyle entry and a nonzero
            // CornerRoundingLevel entry at the same index.
            for (N = 0; N <= 3; N++) {
                lngTemp = ParseIndexData(m_strCornerStyle, (short)N);
                if (lngTemp != 0) {
                    lngTemp2 = ParseIndexData(m_strCornerRoundingLevel, (short)N);
                    if (lngTemp2 != 0) {
                        return true;
                    }
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool GetCornerRoundingLevel(short sCornerIndex)
        {
            int lngRetVal;

            // Any nonzero entry for the corner gives true, and zero gives false.
            lngRetVal = ParseIndexData(m_strCornerRoundingLevel, sCornerIndex);

            if (lngRetVal == 0) {
                return false;
            }
            else {
                return true;
            }
        }

        /// <summary>
        /// Writes the fields directly instead of through the setters, so there are no intermediate
        /// repaints or XPStyle2 resets, then repaints once. The normal gradient colors and the
        /// mouse-in and down border colors come from the resolved color scheme; the mouse-in and
        /// down gradient colors are fixed. If the resolved scheme is AutoDetect or none of the
        /// three named ones, the three scheme colors stay zero. Saving the old values is left to
        /// the caller.
        /// </summary>
        private void SetOffice2003LookDefaults()
        {
            uint GradientColor1 = new uint(), GradientColor2 = new uint(), BorderColor = new uint();

            m_bEnableDownProperties = true;
            m_bEnableMouseInProperties = true;

            switch ( GetXPColorScheme() )
            {
                case PowerButtonDemoEnum.asdXPColorScheme.AutoDetect:
                    break;
                case PowerButtonDemoEnum.asdXPColorScheme.Blue:
                    GradientColor2 = 14722429;
                    GradientColor1 = 16572875;
                    BorderColor = 8388608;
                    break;
                case PowerButtonDemoEnum.asdXPColorScheme.OliveGreen:
                    GradientColor2 = 9224369;
                    GradientColor1 = 13627626;
                    BorderColor = 3693887;
                    break;
                case PowerButtonDemoEnum.asdXPColorScheme.Silver:
                    GradientColor2 = 11637653;
                    GradientColor1 = 15524577;
                    BorderColor = 740171;
                    break;
            }

            m_bGradient = true;
            m_nGradientStyle = PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleHorizontal;
            m_nGradientStyleVariant = PowerButtonDemoEnum.asdGradientStyleVariant.GradientStyleVariant1;
            m_crGradientColor1 = GradientColor1;
            m_crGradientColor2 = GradientColor2;

            m_bMouseInGradient = true;
            m_nMouseInGradientStyle = PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleHorizontal;
            m_nMouseInGradientStyleVariant = PowerButtonDemoEnum.asdGradientStyleVariant.GradientStyleVariant1;
            m_crMouseInGradientColor1 = 14483455;
            m_crMouseInGradientColor2 = 6013175;

            m_bDownGradient = true;
            m_nDownGradientStyle = PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleHorizontal;
            m_nDownGradientStyleVariant = PowerButtonDemoEnum.asdGradientStyleVariant.GradientStyleVariant2;
            m_crDownGradientColor1 = 8182519;
            m_crDownGradientColor2 = 557032;

            // The normal state loses its border, while the mouse-in and down states get a solid
            // border in the scheme color.
            m_nBorderStyle = PowerButtonDemoEnum.asdBorderStyle.None;
            m_nMouseInBorderStyle = PowerButtonDemoEnum.asdBorderStyle.Solid;
            m_nDownBorderStyle = PowerButtonDemoEnum.asdBorderStyle.Solid;
            m_crMouseInBorderColor = BorderColor;
            m_crDownBorderColor = BorderColor;

            // The disabled gradient is switched on, but its colors and style are left as they
            // were.
            m_bEnableDisabledProperties = true;
            m_bDisabledGradient = true;

            DrawTheButton();
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsXPPopupApplicable()
        {
            // The XPPopup look counts only while the mouse is over an enabled button at run time.
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.XPPopup) {
                if (m_bMouseIn && !DesignMode && Enabled) {
                    return true;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawDownGradient(IntPtr pcdc, CRect Bounds)
        {
            // With down properties off, non-XP looks fall back to the mouse-in gradient, which may
            // in turn fall back to the normal gradient. XPStyle, and System on a non-standard
            // system style, return false instead. With down properties on but no DownGradient,
            // false is returned with no fallback.
            if (m_bEnableDownProperties) {
                if (m_bDownGradient) {
                    int lngFlatStyle;
                    if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                        lngFlatStyle = SystemIsStandard() ? 2 : 4;
                    }
                    else {
                        lngFlatStyle = (int)m_nFlatStyle;
                    }

                    Module.FillGradient(pcdc, Bounds, (short)m_nDownGradientStyle, (short)m_nDownGradientStyleVariant, m_crDownGradientColor1, m_crDownGradientColor2, m_hDll, m_bWin2k, 1, (short)lngFlatStyle, false);
                    return true;
                }
                else {
                    return false;
                }
            }
            else {
                if (m_nFlatStyle != PowerButtonDemoEnum.asdFlatStyle.XPStyle && (m_nFlatStyle != PowerButtonDemoEnum.asdFlatStyle.System || SystemIsStandard())) {
                    return DrawMouseInGradient(pcdc, Bounds);
                }
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawMouseInGradient(IntPtr pcdc, CRect Bounds)
        {
            // The mouse-in gradient needs its flag and the pointer over the button. With mouse-in
            // properties off, non-XP looks fall back to DrawGradient.
            if (m_bEnableMouseInProperties) {
                if (m_bMouseInGradient && m_bMouseIn) {
                    int lngFlatStyle;
                    if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                        lngFlatStyle = SystemIsStandard() ? 2 : 4;
                    }
                    else {
                        lngFlatStyle = (int)m_nFlatStyle;
                    }

                    Module.FillGradient(pcdc, Bounds, (short)m_nMouseInGradientStyle, (short)m_nMouseInGradientStyleVariant, m_crMouseInGradientColor1, m_crMouseInGradientColor2, m_hDll, m_bWin2k, 2, (short)lngFlatStyle, false);
                    return true;
                }
                return false;
            }
            else {
                if (m_nFlatStyle != PowerButtonDemoEnum.asdFlatStyle.XPStyle && (m_nFlatStyle != PowerButtonDemoEnum.asdFlatStyle.System || SystemIsStandard())) {
                    return DrawGradient(pcdc, Bounds);
                }
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawGradient(IntPtr pcdc, CRect Bounds)
        {
            if (IsGradientEnabled()) {
                int lngFlatStyle;

                if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                    lngFlatStyle = SystemIsStandard() ? 2 : 4;
                }
                else {
                    lngFlatStyle = (int)m_nFlatStyle;
                }
                Module.FillGradient(pcdc, Bounds, (short)m_nGradientStyle, (short)m_nGradientStyleVariant, m_crGradientColor1, m_crGradientColor2, m_hDll, m_bWin2k, 0, (short)lngFlatStyle, false);
                return true;
            }
            else { return false; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsXPBorderColorCustom()
        {
            // A disabled button always counts as custom. Otherwise the flag of the state shown is
            // returned: the normal flag for a pressed push-and-drop menu, the mouse-in or normal
            // flag for an up button, and the down flag when pressed or toggled.
            if (!Enabled) {
                return true;
            }
            else if (m_bMenuPressed && IsMenuStylePushDropEnabled()) {
                return m_bBorderColorCustom;
            }
            else if (!m_bMousePressed && !m_bTogglePressed) {
                if (m_bMouseIn) {
                    return m_bMouseInBorderColorCustom;
                }
                else {
                    return m_bBorderColorCustom;
                }
            }
            else {
                return m_bDownBorderColorCustom;
            }
        }

        private PowerButtonDemoEnum.asdBorderStyle GetBorderStyle()
        {
            // Same priority as GetButtonBorderColor, except that there is no disabled case and a
            // pressed drop-down menu does not use the down style.
            if (IsMenuStylePushDropEnabled() && m_bMenuPressed && m_bEnableDownProperties) {
                return m_nBorderStyle;
            }

            if (m_bMousePressed || m_bTogglePressed) {
                if (m_bEnableDownProperties) {
                    return m_nDownBorderStyle;
                }
            }

            if (m_bMouseIn && m_bEnableMouseInProperties) {
                return m_nMouseInBorderStyle;
            }
            else {
                return m_nBorderStyle;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsPopupApplicable()
        {
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Popup) {
                if (m_bMouseIn && !DesignMode && Enabled) {
                    return true;
                }
            }
            return false;
        }

        private void SaveOldValuesBeforeOffice2003Look()
        {
            // Must run before SetOffice2003LookDefaults, because it copies the values that method
            // overwrites. m_crBorderColor is not saved, since the Office look does not touch it.
            m_bOldEnableDownProperties = m_bEnableDownProperties;
            m_bOldEnableMouseInProperties = m_bEnableMouseInProperties;

            m_bOldGradient = m_bGradient;
            m_nOldGradientStyle = m_nGradientStyle;
            m_nOldGradientStyleVariant = m_nGradientStyleVariant;
            m_crOldGradientColor1 = m_crGradientColor1;
            m_crOldGradientColor2 = m_crGradientColor2;
            
            m_bOldMouseInGradient = m_bMouseInGradient;
            m_nOldMouseInGradientStyle = m_nMouseInGradientStyle;
            m_nOldMouseInGradientStyleVariant = m_nMouseInGradientStyleVariant;
            m_crOldMouseInGradientColor1 = m_crMouseInGradientColor1;
            m_crOldMouseInGradientColor2 = m_crMouseInGradientColor2;
            
            m_bOldDownGradient = m_bDownGradient;
            m_nOldDownGradientStyle = m_nDownGradientStyle;
            m_nOldDownGradientStyleVariant = m_nDownGradientStyleVariant;
            m_crOldDownGradientColor1 = m_crDownGradientColor1;
            m_crOldDownGradientColor2 = m_crDownGradientColor2;
            
            m_bOldDisabledGradient = m_bDisabledGradient;
            m_nOldDisabledGradientStyle = m_nDisabledGradientStyle;
            m_nOldDisabledGradientStyleVariant = m_nDisabledGradientStyleVariant;
            m_crOldDisabledGradientColor1 = m_crDisabledGradientColor1;
            m_crOldDisabledGradientColor2 = m_crDisabledGradientColor2;

            m_nOldBorderStyle = m_nBorderStyle;
            m_nOldMouseInBorderStyle = m_nMouseInBorderStyle;
            m_crOldMouseInBorderColor = m_crMouseInBorderColor;
            m_nOldDownBorderStyle = m_nDownBorderStyle;
            m_crOldDownBorderColor = m_crDownBorderColor;

            m_bOldEnableDisabledProperties = m_bEnableDisabledProperties;
            m_bOldDisabledGradient = m_bDisabledGradient;
            m_crOldDisabledForeColor = m_crDisabledForeColor;
        }

        /// <summary>
        /// Same DC handling, failure results and ownership as CreateDarkerOrLighterBitmap, but
        /// every pixel is copied unchanged, giving a new screen-compatible copy of hBitmap.
        /// </summary>
        private IntPtr CreateCompatibleBitmapForNET(IntPtr hBitmap, uint dwWidth, uint dwHeight)
        {
            IntPtr hTargetdc, hScreenDC, hSourcedc, hTargetBitmap;
            uint dwCurrentPixel;
            int x, y;

            hScreenDC = Module.GetDC(0);
            if (hScreenDC == IntPtr.Zero) {
                return IntPtr.Zero; //Can't get the screen DC.
            }

            hTargetdc = Module.CreateCompatibleDC(hScreenDC);
            if (hTargetdc == IntPtr.Zero) {
                Module.ReleaseDC(0, hScreenDC);		//Because we lock the screen above, so we must release it first.
                return IntPtr.Zero;
            }

            hSourcedc = Module.CreateCompatibleDC(hScreenDC);
            if (hSourcedc == IntPtr.Zero) {
                //'Because we lock the screen above, so we must release it first.
                Module.DeleteDC(hTargetdc);
                Module.ReleaseDC(0, hScreenDC);
                return IntPtr.Zero;
            }

            hTargetBitmap = Module.CreateCompatibleBitmap(hScreenDC, (int)dwWidth, (int)dwHeight);
            IntPtr pPrevTargetBitmap = IntPtr.Zero;
            IntPtr pPrevSourceBitmap = IntPtr.Zero;
            if (hTargetBitmap != IntPtr.Zero) {
                pPrevTargetBitmap = Module.SelectObject(hTargetdc, hTargetBitmap); //ptrTarget = Handle of the copy...
                pPrevSourceBitmap = Module.SelectObject(hSourcedc, hBitmap); //ptrSource = given handle of the source...
                for (y = 0; y < dwHeight; y++) {
                    for (x = 0; x < dwWidth; x++) {
                        dwCurrentPixel = Module.GetPixel(hSourcedc, x, y);
                        Module.SetPixel(hTargetdc, x, y, dwCurrentPixel);
                    }
                }
                Module.SelectObject(hTargetdc, pPrevTargetBitmap);
                Module.SelectObject(hSourcedc, pPrevSourceBitmap);
            }

            Module.DeleteDC(hTargetdc);
            Module.DeleteDC(hSourcedc);
            Module.ReleaseDC(0, hScreenDC);
            
            return hTargetBitmap;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsMenuStylePushDropEnabled()
        {
            // The two menu-style checks hold only while Menu is set, so a leftover MenuButtonStyle
            // has no effect without a menu.
            if (m_bMenu && m_nMenuButtonStyle == PowerButtonDemoEnum.asdMenuButtonStyle.PushButtonAndDropdownMenu) {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsMenuStyleDropEnabled()
        {
            if (m_bMenu && m_nMenuButtonStyle == PowerButtonDemoEnum.asdMenuButtonStyle.DropdownMenu) {
                return true;
            }
            return false;
        }
        
        private uint GetCurrentBackColor()
        {
            // Priority: the disabled back color; then the normal BackColor for a pressed
            // push-and-drop menu; then the down color when pressed or toggled with down properties
            // on; then mouse-in; then BackColor, packed like the m_cr fields.
            if (!Enabled && m_bEnableDisabledProperties) {
                return m_crDisabledBackColor;
            }

            if (m_bMenuPressed && IsMenuStylePushDropEnabled() && m_bEnableDownProperties) {
                return (uint)(BackColor.B * 256 + BackColor.G) * 256 + BackColor.R;
            }

            if ((m_bMousePressed) || (m_bTogglePressed)) {
                if (m_bEnableDownProperties) {
                    return m_crDownBackColor;
                }
            }

            if (m_bMouseIn && m_bEnableMouseInProperties) {
                return m_crMouseInBackColor;
            }
            else {
                return (uint)(BackColor.B * 256 + BackColor.G) * 256 + BackColor.R;
            }
        }

        private void LoadOldValuesBeforeOffice2003Look()
        {
            // Copies back every field that SaveOldValuesBeforeOffice2003Look stored. The caller
            // repaints afterwards.
            m_bEnableDownProperties = m_bOldEnableDownProperties;
            m_bEnableMouseInProperties = m_bOldEnableMouseInProperties;
            
            m_bGradient = m_bOldGradient;
            m_bEnableDisabledProperties = m_bOldEnableDisabledProperties;
            m_bDisabledGradient = m_bOldDisabledGradient;
            m_bMouseInGradient = m_bOldMouseInGradient;
            m_bDownGradient = m_bOldDownGradient;
            m_nGradientStyle = m_nOldGradientStyle;
            m_nGradientStyleVariant = m_nOldGradientStyleVariant;
            m_nMouseInGradientStyle = m_nOldMouseInGradientStyle;
            m_nMouseInGradientStyleVariant = m_nOldMouseInGradientStyleVariant;
            m_nDownGradientStyle = m_nOldDownGradientStyle;
            m_nDownGradientStyleVariant = m_nOldDownGradientStyleVariant;
            m_nDisabledGradientStyle = m_nOldDisabledGradientStyle;
            m_nDisabledGradientStyleVariant = m_nOldDisabledGradientStyleVariant;
            m_nBorderStyle = m_nOldBorderStyle;
            m_nMouseInBorderStyle = m_nOldMouseInBorderStyle;
            m_nDownBorderStyle = m_nOldDownBorderStyle;
            m_crMouseInGradientColor1 = m_crOldMouseInGradientColor1;
            m_crMouseInGradientColor2 = m_crOldMouseInGradientColor2;
            m_crGradientColor1 = m_crOldGradientColor1;
            m_crGradientColor2 = m_crOldGradientColor2;
            m_crDownGradientColor1 = m_crOldDownGradientColor1;
            m_crDownGradientColor2 = m_crOldDownGradientColor2;
            m_crDisabledGradientColor1 = m_crOldDisabledGradientColor1;
            m_crDisabledGradientColor2 = m_crOldDisabledGradientColor2;
            m_crDisabledForeColor = m_crOldDisabledForeColor;
            m_crMouseInBorderColor = m_crOldMouseInBorderColor;
            m_crDownBorderColor = m_crOldDownBorderColor;
        }

        private void SetTransparentWindow()
        {
            SetTransparentWindow(0);  // Added default value for m_bCheckIfTransparent
        }
        #endregion

        #region misc.
        /// <summary>
        /// Adds to the caller's running shifts: -2 to the right shift for right-aligned text and -1
        /// to the bottom shift for bottom-aligned text. For BottomRight, starting from 0 and 0, the
        /// shifts become -2 and -1.
        /// </summary>
        private void CheckAlignmentSpecialCases(ref int iRightAlignmentShift, 
            ref int iBottomAlignmentShift)
        {
            // Special Text Alignment cases for Right & Bottom aligned text...
            if (m_nTextAlign == ContentAlignment.MiddleRight || 
                m_nTextAlign == ContentAlignment.TopRight || 
                m_nTextAlign == ContentAlignment.BottomRight) {
                    iRightAlignmentShift += -2;
            }

            if (m_nTextAlign == ContentAlignment.BottomCenter ||
                m_nTextAlign == ContentAlignment.BottomLeft || 
                m_nTextAlign == ContentAlignment.BottomRight) {
                    iBottomAlignmentShift += -1;
            }
        }

        private void NonMouseClick(EventArgs e)
        {
            // Clicks from the keyboard, mnemonics and PerformClick come through here, and OnClick
            // receives null event args.
            m_bMouseClickType = false;
            OnClick(null);
        }

        /// <summary>
        /// Hides Control.Invalidate inside this class. It only raises Invalidated through
        /// OnInvalidated with the rectangle (-1, -1, 0, 0), and does nothing while the button is
        /// inactive, disabled or hidden.
        /// </summary>
        private new void Invalidate()
        {
            InvalidateEventArgs pInvalidate;
            Rectangle rect;

            if (m_bActive && Enabled && Visible)
            {
                rect = new Rectangle(-1, -1, 0, 0);
                pInvalidate = new InvalidateEventArgs(rect);
                base.OnInvalidated(pInvalidate);
            }
        }

        //***********************************************************
        //  Image Management
        //***********************************************************
        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsUpImageListApplicable()
        {
            // This function will check whether the 'ImageList' object is
            // applicable (valid)and can be used for embedded image

            if (m_ilImageList != null && m_ilImageList.Images.Count > 0 && m_nImageIndex >= 0) {
                // At run time this also clamps ImageIndex into the list. With 4 images an index of
                // 9 is reset to 3 and stays so. A negative index means Image is used instead.
                int Count;
                Count = m_ilImageList.Images.Count;
                if (m_nImageIndex >= Count) { m_nImageIndex = Count - 1; }    // just to play safe!

                if (m_nImageIndex >= 0) { return true; }
                else { return false; }
            }
            else { return false; }
        }
        
        private Image GetActiveUpImage()
        {
            // An applicable ImageList image takes precedence over the Image property.
            if (IsUpImageListApplicable()) {
                return m_ilImageList.Images[m_nImageIndex];
            }
            else {
                return m_imgUpImage;
            }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool SystemIsStandard()
        {
            // This functions returns true if the system XPStyle is "Standard" else it returns false...
            return GetSystemStyleValue() == PowerButtonDemoEnum.asdFlatStyle.Standard;
        }

        private PowerButtonDemoEnum.asdXPColorScheme GetXPColorScheme()
        {
            // System always follows the system color scheme. Other styles follow it only under
            // AutoDetect.
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                return (PowerButtonDemoEnum.asdXPColorScheme)Module.GetSystemXPColorScheme();
            }
            else {
                if (m_nXPColorScheme == PowerButtonDemoEnum.asdXPColorScheme.AutoDetect) {
                    return (PowerButtonDemoEnum.asdXPColorScheme)Module.GetSystemXPColorScheme();
                }
                else {
                    return m_nXPColorScheme;
                }
            }
        }
        //***********************************************************

        ///*******************************************
        //  MenuItems Management Stuff
        ///*******************************************

        private PowerButtonDemoMenuItem FindMenuItemByShortcut(
            PowerButtonDemoMenuItemCollection pMenuItems, System.Windows.Forms.Keys keyData)
        {
            PowerButtonDemoMenuItem lPMenuItem;
            PowerButtonDemoMenuItem firstFoundItem;

            // Like FindMenuItemById, every item, parents included, is compared before its children
            // are searched, here by casting its Shortcut to Keys. The first hit wins.
            if (pMenuItems != null && pMenuItems.Count != 0) {
                foreach (PowerButtonDemoMenuItem pMenuItem in pMenuItems) {
                    lPMenuItem = pMenuItem;

                    if ((Keys)lPMenuItem.Shortcut == keyData) {
                        return lPMenuItem;
                    }
                    else if (lPMenuItem.IsParent) {
                        firstFoundItem = FindMenuItemByShortcut(lPMenuItem.MenuItems, keyData);
                        if (firstFoundItem != null) {
                            return firstFoundItem;
                        }
                    }
                }
            }
            return null;
        }
        
        private int CalculateMaxMenuHeight()
        {
            PowerButtonDemoMenuItem pListItem;
            int iHeight = 0;

            // NOTE: '-' Represents a separator line
            foreach (PowerButtonDemoMenuItem tempLoopVar_pListItem in m_miMenuItems)
            {
                pListItem = tempLoopVar_pListItem;
                // Only top-level items are counted. Separators add 6 pixels and other items add
                // their CalculateMenuHeight, so three items measuring 20 each plus one separator
                // give 66.
                if (string.Compare(pListItem.Text, "-") == 0)
                {
                    iHeight += 6;
                }
                else
                {
                    iHeight += CalculateMenuHeight(pListItem);
                }
            }
            return iHeight;
        }

        private InternalMenuItem ConvertMenuItemToNewInternalItem(PowerButtonDemoMenuItem pMenuItem)
        {
            // Copies nine settings of the source item into a new InternalMenuItem. Back-links,
            // handles and menu IDs are set afterwards by CreateContextMenu.
            return new InternalMenuItem(
                pMenuItem.Text, 
                pMenuItem.Shortcut, 
                pMenuItem.ShowShortcut, 
                pMenuItem.Hyperlink, 
                pMenuItem.HyperlinkAddress, 
                pMenuItem.Enabled, 
                pMenuItem.Visible, 
                pMenuItem.SidebarImage, 
                pMenuItem.MenuItems);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeBorderColor()
        {
            // When the stored value equals 7617536u, the BorderColor setter is called with
            // Color.FromArgb(0, 60, 116), going through its change test, custom flag and repaint.
            // The method returns true in every case, so BorderColor is always serialized.
            if (m_crBorderColor == 7617536u) {
                BorderColor = Color.FromArgb(0, 60, 116);
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeBevelLowerShade()
        {
            // Designers find ShouldSerialize methods by name, private ones included. Each color
            // below is written only when it differs from the packed value it is compared with.
            if (m_crBevelLowerShade == 8421504u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeBevelUpperShade()
        {
            if (m_crBevelUpperShade == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledBackColor()
        {
            if (m_crDisabledBackColor == 15398133u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledBorderColor()
        {
            if (m_crDisabledBorderColor == 13160660u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledForeColor()
        {
            if (m_crDisabledForeColor == 10070188u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledGradientColor1()
        {
            if (m_crDisabledGradientColor1 == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledGradientColor2()
        {
            if (m_crDisabledGradientColor2 == 16375510u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledImageTransparentColor()
        {
            if (m_crDisabledImageTransparentColor == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownBackColor()
        {
            if (m_crDownBackColor == 15066597u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownBorderColor()
        {
            if (m_crDownBorderColor == 7617536u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownForeColor()
        {
            if (m_crDownForeColor == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownGradientColor1()
        {
            if (m_crDownGradientColor1 == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownGradientColor2()
        {
            if (m_crDownGradientColor2 == 16375510u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownImageTransparentColor()
        {
            if (m_crDownImageTransparentColor == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeGradientColor1()
        {
            if (m_crGradientColor1 == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeGradientColor2()
        {
            if (m_crGradientColor2 == 16375510u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeImageTransparentColor()
        {
            if (m_crImageTransparentColor == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInBackColor()
        {
            if (m_crMouseInBackColor == 12767700u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInBorderColor()
        {
            if (m_crMouseInBorderColor == 7617536u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInForeColor()
        {
            // Packed 0 counts as the default for MouseInForeColor and MenuButtonTriangleColor.
            if (m_crMouseInForeColor == 0u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInGradientColor1()
        {
            if (m_crMouseInGradientColor1 == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInGradientColor2()
        {
            if (m_crMouseInGradientColor2 == 16375510u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInImageTransparentColor()
        {
            if (m_crMouseInImageTransparentColor == 16777215u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuBackColor()
        {
            // The menu colors are compared as whole Color values rather than as packed numbers,
            // since their fields hold Color.
            return m_crMenuBackColor != System.Drawing.Color.FromArgb(246,246,246);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuButtonTriangleColor()
        {
            if (m_crMenuButtonTriangleColor == 0u) { return false; }
            else { return true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuForeColor()
        {
            return m_crMenuForeColor != Color.FromArgb(0, 0, 0);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuSelectionBackColor()
        {
            return m_crMenuSelectionBackColor != Color.FromArgb(255, 238, 194);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuSelectionForeColor()
        {
            return m_crMenuSelectionForeColor != Color.FromArgb(255, 255, 255);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuSeparatorColor()
        {
            return m_crMenuSeparatorColor != Color.FromArgb(106, 140, 203);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuSidebarColor()
        {
            return m_crMenuSidebarColor != Color.FromArgb(153, 187, 234);
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMenuFont()
        {
            // A font counts as default only when every listed attribute matches: Microsoft Sans
            // Serif, 8.25, points, regular style and no GDI vertical font. Any difference causes
            // it to be written.
            if (m_fntMenuFont.Name.Equals("Microsoft Sans Serif") && (m_fntMenuFont.Strikeout == false) &&
                (m_fntMenuFont.Bold == false) && (System.Convert.ToSingle(m_fntMenuFont.Size) == 8.25f) &&
                (m_fntMenuFont.Underline == false) && (m_fntMenuFont.Italic == false) && 
                (m_fntMenuFont.GdiVerticalFont == false) && (m_fntMenuFont.Unit == GraphicsUnit.Point))
                    return false;
            return true;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeMouseInFont()
        {
            // Same default test as ShouldSerializeMenuFont. The down and disabled fonts below use
            // it too.
            if (m_fntMouseInFont.Name.Equals("Microsoft Sans Serif") && (m_fntMouseInFont.Strikeout == false) &&
                (m_fntMouseInFont.Bold == false) && (System.Convert.ToSingle(m_fntMouseInFont.Size) == 8.25f) &&
                (m_fntMouseInFont.Underline == false) && (m_fntMouseInFont.Italic == false) && 
                (m_fntMouseInFont.GdiVerticalFont == false) && (m_fntMouseInFont.Unit == GraphicsUnit.Point))
                    return false;
            return true;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDownFont()
        {
            if (m_fntDownFont.Name.Equals("Microsoft Sans Serif") && (m_fntDownFont.Strikeout == false) &&
                (m_fntDownFont.Bold == false) && (System.Convert.ToSingle(m_fntDownFont.Size) == 8.25f) &&
                (m_fntDownFont.Underline == false) && (m_fntDownFont.Italic == false) && 
                (m_fntDownFont.GdiVerticalFont == false) && (m_fntDownFont.Unit == GraphicsUnit.Point))
                    return false;
            return true;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool ShouldSerializeDisabledFont()
        {
            if (m_fntDisabledFont.Name.Equals("Microsoft Sans Serif") && (m_fntDisabledFont.Strikeout == false) &&
                (m_fntDisabledFont.Bold == false) && (System.Convert.ToSingle(m_fntDisabledFont.Size) == 8.25f) &&
                (m_fntDisabledFont.Underline == false) && (m_fntDisabledFont.Italic == false) && 
                (m_fntDisabledFont.GdiVerticalFont == false) && (m_fntDisabledFont.Unit == GraphicsUnit.Point))
                    return false;
            return true;
        }
        #endregion
        #endregion
    }
}
