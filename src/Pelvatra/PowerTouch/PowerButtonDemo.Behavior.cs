/*
 * Sets up the control and handles the window events that make it behave as a button. The
 * constructor validates the licence, sets the control styles and defaults, records the platform,
 * and installs one message filter that turns key presses into menu-item shortcut clicks. The mouse
 * handlers update the flags m_bMouseIn, m_bMouseButtonDown, m_bMousePressed and m_bMenuShown and
 * redraw after each change. Two window timers report repeats while the button is held and poll for
 * the mouse leaving. A left press either drops the menu or starts a press that becomes a click
 * when released over the button. Dispose frees the unmanaged blocks once, guarded by m_bDisposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvatra.PowerTouch
{
    // The start of PowerButtonDemo and the handlers that make it a button: painting, mouse,
    // timers, the drop-down menu, sounds and the hyperlink.
    public partial class PowerButtonDemo
    {
        /// <summary>
        /// Timer IDs passed to SetTimer come back in the WM_TIMER wParam, where OnTimer tells them
        /// apart, so the two values must differ.
        /// </summary>
        private const uint TIMER_WHILEMOUSEDOWN = 1;
        private const uint TIMER_MOUSELEAVE = 2;
        /// <summary>
        /// Milliseconds between cursor polls, so a leave is noticed within about a tenth of a
        /// second.
        /// </summary>
        private const uint MOUSELEAVE_INTERVAL = 100;
        private const int WM_PAINT = 0x000F;
        /// <summary>
        /// The shortcut filter looks only at these two messages; WM_SYSKEYDOWN is the one sent for
        /// keys pressed with Alt, so Alt shortcuts are seen too.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// One filter serves every button: it is created and added by the first button constructed.
        /// </summary>
        private static ShortcutFilter s_ShortcutFilter;

        public PowerButtonDemo()
        {
            // The licence comes first: an expired trial refuses the control.
            m_license = LicenseManager.Validate(typeof(PowerButtonDemo), this);

            // With UserPaint and AllPaintingInWmPaint, OnPaint does all the drawing and there is
            // no separate background erase; ResizeRedraw repaints the whole button after a resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
                ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            // StandardClick is off so that Control does not raise Click on its own: OnMouseUp
            // calls OnClick only for a left release over the button. Double buffering is off
            // because OnPaint draws straight into the HDC of the Graphics it receives.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick | ControlStyles.OptimizedDoubleBuffer, false);

            // This one Font object is shared by four fields, so disposing it through one field
            // would affect the others.
            Font fntDefault = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point);
            m_crMenuBackColor = Color.FromArgb(246, 246, 246);
            m_crMenuForeColor = Color.FromArgb(0, 0, 0);
            m_crMenuSelectionBackColor = Color.FromArgb(255, 238, 194);
            m_crMenuSelectionForeColor = Color.FromArgb(255, 255, 255);
            m_crMenuSeparatorColor = Color.FromArgb(106, 140, 203);
            m_crMenuSidebarColor = Color.FromArgb(153, 187, 234);
            m_fntMenuFont = fntDefault;
            m_fntMouseInFont = fntDefault;
            m_fntDownFont = fntDefault;
            m_fntDisabledFont = fntDefault;

            // The uint colour fields are packed 0x00BBGGRR: 7617536 is 0x743C00, which is red 0,
            // green 60, blue 116; 16777215 is white.
            m_crBorderColor = 7617536u;
            m_crBevelUpperShade = 16777215u;
            m_crBevelLowerShade = 8421504u;
            m_crImageTransparentColor = 16777215u;
            m_crMouseInForeColor = 0u;
            m_crDisabledForeColor = 10070188u;
            m_crDisabledBackColor = 15398133u;
            m_crDisabledBorderColor = 13160660u;
            m_crMouseInBackColor = 12767700u;
            m_crMouseInBorderColor = 7617536u;
            m_crDisabledImageTransparentColor = 16777215u;
            m_crDownImageTransparentColor = 16777215u;
            m_crMouseInImageTransparentColor = 16777215u;
            m_crDownBackColor = 15066597u;
            m_crDownBorderColor = 7617536u;
            m_crDownForeColor = 16777215u;
            // The chained assignments give the normal, disabled, mouse-in and down states the same
            // pair of gradient colours until they are set separately.
            m_crGradientColor1 = m_crDisabledGradientColor1 = m_crMouseInGradientColor1 = m_crDownGradientColor1 = 16777215u;
            m_crGradientColor2 = m_crDisabledGradientColor2 = m_crMouseInGradientColor2 = m_crDownGradientColor2 = 16375510u;
            m_crMenuButtonTriangleColor = 0u;

            m_nBevel = 1;
            m_strTooltipText = "";
            m_bShowFocusBorder = true;
            m_bShowDefaultBorder = true;
            m_bActive = true;
            m_nClickSound = PowerButtonDemoEnum.asdClickSound.Sound1;
            m_nMouseInSound = PowerButtonDemoEnum.asdClickSound.Sound2;
            m_strClickSoundFile = "";
            m_strMouseInSoundFile = "";
            m_strHyperlinkAddress = "";
            m_nBorderStyle = m_nMouseInBorderStyle = m_nDownBorderStyle = PowerButtonDemoEnum.asdBorderStyle.Solid;
            m_nTranslucentLevel = 120;
            // Margins are held as four semicolon-separated values, in the same string form used
            // for the corner settings below.
            m_strTextMargins = "6;6;6;6";
            m_strImageMargins = "6;6;6;6";
            m_bEnableMouseInProperties = true;
            m_bEnableDownProperties = true;
            m_bEnableDisabledProperties = true;
            m_strCornerStyle = "0;0;0;0";
            m_strCornerRoundingLevel = "1;1;1;1";
            m_nMenuButtonAlignment = PowerButtonDemoEnum.asdMenuAlignment.RightAligned;
            m_nMenuAlignment = PowerButtonDemoEnum.asdMenuAlignment.LeftAligned;
            m_nMenuButtonWidth = 17;
            m_bShowMenuButtonTriangle = true;
            m_nImageIndex = -1;
            m_nTextAlign = m_nImageAlign = m_nMouseInImageAlign = m_nDownImageAlign = m_nDisabledImageAlign = ContentAlignment.MiddleCenter;
            m_nFlatStyle = PowerButtonDemoEnum.asdFlatStyle.XPStyle;
            m_nXPColorScheme = PowerButtonDemoEnum.asdXPColorScheme.Blue;
            m_dr = System.Windows.Forms.DialogResult.None;
            // OnTimer adds the repeat rate to the elapsed time on each tick. With 400 and 100, the
            // elapsed time reads 100, 200, 300 and 400, so WhileMouseDown is first raised on the
            // fourth tick, about 400 ms after the press, and then every 100 ms.
            m_uiGracePeriod = 400;
            m_uiRepeatRate = 100;
            // Starts true so that the first entry plays the mouse-in sound. OnMouseEntered clears
            // it and OnMouseLeft sets it again.
            m_bIsMouseInSoundApplicable = true;

            // Each button owns its own tooltip and dialog; Dispose(true) disposes both.
            m_tooltip = new ToolTip();
            frmDialog = new PelvatraDemoDialog();
            InitPlatform();

            if (s_ShortcutFilter == null) {
                s_ShortcutFilter = new ShortcutFilter();
                Application.AddMessageFilter(s_ShortcutFilter);
            }
        }

        /// <summary>
        /// The platform fields: the Windows version (Windows 2000 and later for m_bWin2k) and
        /// the optional system DLL that draws gradients; without it the library draws them itself.
        /// </summary>
        private unsafe void InitPlatform()
        {
            // The buffer stays allocated in m_osVer until Dispose frees it. AllocHGlobal does not
            // zero memory, hence the loop. GetVersionExW then requires the size in the first
            // DWORD.
            m_osVer = Marshal.AllocHGlobal(sizeof(_OSVERSIONINFOW));
            byte* pVer = (byte*)m_osVer;
            for (int i = 0; i < sizeof(_OSVERSIONINFOW); i++) { pVer[i] = 0; }
            *(uint*)pVer = (uint)sizeof(_OSVERSIONINFOW);
            // If the call fails, m_bWin2k keeps the value it already had.
            if (Module.GetVersionExW((_OSVERSIONINFOW*)pVer) != 0) {
                // dwMajorVersion at +4: 5 is Windows 2000.
                m_bWin2k = (*(uint*)(pVer + 4) >= 5u) ? 1 : 0;
            }
            // The fixed statement pins the literal so that it can be passed as a wide string. When
            // the DLL cannot be loaded, m_hDll is IntPtr.Zero.
            fixed (char* pszDll = "msimg32.dll") {
                m_hDll = (IntPtr)Module.LoadLibraryW((ushort*)pszDll);
            }
        }

        protected override unsafe void OnPaint(PaintEventArgs e)
        {
            // The button draws itself through the DC of the Graphics it is handed, so printing
            // and DrawToBitmap capture it too.
            IntPtr hdc = e.Graphics.GetHdc();
            // While the HDC is held, the Graphics cannot be used, so the finally block must
            // release it even if drawing throws.
            try {
                CRect rcClient = ClientCRect();
                // DcFromHandle presents the raw HDC as the CDC pointer the drawing code takes.
                // rcClient is a local, so its address can be taken without fixed.
                DrawTheButton(Module.DcFromHandle(hdc), &rcClient, false);
            }
            finally {
                e.Graphics.ReleaseHdc(hdc);
            }
            // Called after ReleaseHdc, so Paint handlers get a usable Graphics and draw on top of
            // the button.
            base.OnPaint(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after base.OnHandleCreated, when the window exists for its region to be set.
            SetControlRgn();
            // An inactive button has its native window disabled directly, not through the Enabled
            // property. The designer is left untouched.
            if (!m_bActive && Enabled && !DesignMode) {
                Module.EnableWindow(Handle.ToInt32(), 0);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Both a size change and a move release the parent memory DC. Only a size change
            // rebuilds the window region, because a move keeps the shape.
            ReleaseParentMemoryDC();
            SetControlRgn();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            ReleaseParentMemoryDC();
        }

        //***********************************************************
        //  Mouse
        //***********************************************************

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsPointInMenuButton(Point pt)
        {
            CRect rcMenu = GetMenuButtonRect(ClientCRect());
            // Right and bottom edges are excluded: with a menu rectangle running from x 93 to x
            // 110, x 109 is inside and x 110 is not.
            return pt.X >= rcMenu.left && pt.X < rcMenu.right && pt.Y >= rcMenu.top && pt.Y < rcMenu.bottom;
        }

        /// <summary>
        /// The mouse has come over the button: the mouse-in state, MouseInSound once for this
        /// entry, the timer that notices the mouse leaving, and MenuAutoDrop.
        /// </summary>
        private unsafe void OnMouseEntered()
        {
            // OnMouseMove calls this on every move over the button; m_bMouseIn makes every call
            // after the first return at once.
            if (m_bMouseIn || !m_bActive || !Enabled || m_bDisposed) { return; }
            m_bMouseIn = true;
            // Polling with a timer notices the mouse leaving even where no MouseLeave arrives.
            // Setting the same ID again replaces the running timer.
            Module.SetTimer((HWND__*)Handle, TIMER_MOUSELEAVE, MOUSELEAVE_INTERVAL, null);
            // The sound plays once for each entry, and never in the designer.
            if (m_bIsMouseInSoundApplicable && !DesignMode) {
                m_bIsMouseInSoundApplicable = false;
                PlayButtonSound(m_nMouseInSound, m_hgMouseInSoundMemory);
            }
            DrawTheButton();
            if (m_bMenu && m_bMenuAutoDrop && !m_bMenuShown) { DropMenu(); }
        }

        private unsafe void OnMouseLeft()
        {
            // Cleared on every call, including those the guard below stops.
            m_bIsleftAfterEnter = false;
            if (!m_bMouseIn || m_bDisposed) { return; }
            m_bMouseIn = false;
            // Re-arms the mouse-in sound for the next entry.
            m_bIsMouseInSoundApplicable = true;
            Module.KillTimer((HWND__*)Handle, TIMER_MOUSELEAVE);
            DrawTheButton();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            OnMouseLeft();
            // The state is reset either way, but the MouseLeave event is raised only while the
            // button is active.
            if (m_bActive) { base.OnMouseLeave(e); }
        }

        protected override unsafe void OnMouseDown(MouseEventArgs e)
        {
            // An inactive or disabled button neither changes state nor raises MouseDown.
            if (!m_bActive || !Enabled) { return; }
            m_mbMousePressedButton = e.Button;
            if (!Focused && CanFocus) { Focus(); }
            if (e.Button == MouseButtons.Left) {
                // The menu drops for a press anywhere when the whole button drops it, or for a
                // press on the menu-button area; any other left press is an ordinary press.
                if (m_bMenu && (IsMenuStyleDropEnabled() || IsPointInMenuButton(e.Location))) {
                    raise_MenuButtonPressed(this);
                    // A MenuButtonPressed handler may dispose the button, so each later step
                    // checks m_bDisposed.
                    if (!m_bDisposed) { DropMenu(); }
                }
                else {
                    m_bMousePressed = true;
                    m_bMouseButtonDown = true;
                    m_uiTimeElapsed = 0;
                    // Capture keeps MouseMove and MouseUp coming while the mouse is dragged off
                    // the button, which both handlers rely on.
                    Capture = true;
                    DrawTheButton();
                    // Ticks every repeat-rate milliseconds until release; OnTimer applies the
                    // grace period.
                    Module.SetTimer((HWND__*)Handle, TIMER_WHILEMOUSEDOWN, m_uiRepeatRate, null);
                }
            }
            else if (e.Button == MouseButtons.Right && ContextMenu != null) {
                ShowContextMenu(e.Location);
            }
            // The MouseDown event is skipped if a handler disposed the button.
            if (!m_bDisposed) { base.OnMouseDown(e); }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!m_bActive || !Enabled) { return; }
            bool bOver = ClientRectangle.Contains(e.Location);
            if (bOver) { OnMouseEntered(); }
            // Only during a held press does crossing the edge change the pressed look.
            if (m_bMouseButtonDown && bOver != m_bMousePressed) {
                // Dragged off the button it comes up; dragged back it goes down again.
                m_bMousePressed = bOver;
                DrawTheButton();
            }
            base.OnMouseMove(e);
        }

        protected override unsafe void OnMouseUp(MouseEventArgs e)
        {
            if (!m_bActive || !Enabled) { return; }
            // Only a release that ends a press begun on the button (not a menu drop) is handled
            // here; m_bMouseButtonDown marks such a press.
            if (e.Button == MouseButtons.Left && m_bMouseButtonDown) {
                bool bOver = ClientRectangle.Contains(e.Location);
                Module.KillTimer((HWND__*)Handle, TIMER_WHILEMOUSEDOWN);
                m_bMousePressed = false;
                m_bMouseButtonDown = false;
                Capture = false;
                // The toggle flips only for a release over the button, so releasing outside
                // cancels it.
                if (bOver && m_bToggleButton) { m_bTogglePressed = !m_bTogglePressed; }
                DrawTheButton(true);
                // Raised after the redraw, so handlers see the new state already drawn.
                if (bOver && m_bToggleButton) { raise_ButtonToggled(this, m_bTogglePressed); }
                if (!m_bDisposed) { base.OnMouseUp(e); }
                // MouseUp is raised before Click, and Click only for a release over the button.
                if (bOver && !m_bDisposed) {
                    m_bMouseClickType = true;
                    OnClick(e);
                }
                return;
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// A click: the click sound, the hyperlink, the dialog result of a modal form, then the
        /// Click event. Nothing happens while the button is inactive or disabled.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!m_bActive || !Enabled || m_bDisposed) { return; }
            // The order is sound, then hyperlink, then dialog result, then the Click event.
            PlayButtonSound(m_nClickSound, m_hgClickSoundMemory);
            if (m_bHyperlink) { OpenHyperlink(); }
            Form form = FindForm();
            // Setting DialogResult on a form shown modally closes it.
            if (form != null && m_dr != System.Windows.Forms.DialogResult.None) {
                form.DialogResult = m_dr;
            }
            // OnClick can be called with null, which is replaced by EventArgs.Empty before the
            // event is raised.
            base.OnClick(e ?? EventArgs.Empty);
        }

        /// <summary>
        /// WM_TIMER: WhileMouseDown after the grace period and then at the repeat rate while the
        /// left button is held on the button; and the check that the mouse is still over it.
        /// </summary>
        private unsafe void OnTimer(ref Message msg)
        {
            if (m_bDisposed) { return; }
            uint uTimer = (uint)msg.WParam.ToInt64();
            if (uTimer == TIMER_WHILEMOUSEDOWN) {
                // A tick that arrives after the press has ended stops its own timer.
                if (!m_bMouseButtonDown) {
                    Module.KillTimer((HWND__*)Handle, TIMER_WHILEMOUSEDOWN);
                    return;
                }
                // Time is counted in ticks times the rate, not measured.
                m_uiTimeElapsed += m_uiRepeatRate;
                // Repeats pause while the mouse is dragged off, because m_bMousePressed is then
                // false.
                if (m_uiTimeElapsed >= m_uiGracePeriod && m_bMousePressed) {
                    raise_WhileMouseDown(this);
                }
            }
            else if (uTimer == TIMER_MOUSELEAVE) {
                tagPOINT pt;
                Module.GetCursorPos(&pt);
                // The mouse has left when another window is under the cursor. While the mouse is
                // captured during a held press, the button keeps its mouse-in state.
                if (WindowFromPoint(pt) != Handle.ToInt32() && !Capture) {
                    OnMouseLeft();
                }
            }
        }

        //***********************************************************
        //  Menu
        //***********************************************************

        /// <summary>
        /// Drops the menu built from MenuItems against the button's lower edge, aligned as
        /// MenuAlignment says, or above the button where it would not fit below.
        /// </summary>
        private void DropMenu()
        {
            // Nothing drops while the menu is already shown or there are no items.
            if (!m_bMenu || m_bMenuShown || m_miMenuItems == null || !IsFirstLevelMenuVisible()) { return; }
            // A new ContextMenu is built from MenuItems for each drop.
            ContextMenu pmnuMenu = CreateContextMenu(MenuItems);
            if (pmnuMenu == null) { return; }
            pmnuMenu.RightToLeft = (RightToLeft == RightToLeft.Yes) ? RightToLeft.Yes : RightToLeft.No;
            // Collapse fires when the menu closes by any means, so OnMenuExit resets the flags
            // even when no item was chosen.
            pmnuMenu.Collapse += delegate { OnMenuExit(); };

            // The flags are set before the redraw so the button shows as pressed while the menu is
            // open.
            m_bMenuPressed = true;
            m_bMenuShown = true;
            // The popup menu takes the mouse, as on Windows, so that leaving is noticed after it.
            Capture = false;
            DrawTheButton();
            raise_MenuDropped(this, true);
            // A MenuDropped handler may have disposed the button.
            if (m_bDisposed) { return; }

            // By default the point is the bottom-left corner and the menu extends to the right.
            // Right alignment anchors at the bottom-right corner with the menu extending left.
            Point pt = new Point(0, Height);
            LeftRightAlignment nAlign = LeftRightAlignment.Right;
            if (m_nMenuAlignment == PowerButtonDemoEnum.asdMenuAlignment.RightAligned) {
                pt.X = Width;
                nAlign = LeftRightAlignment.Left;
            }
            Rectangle rcScreen = Screen.FromControl(this).WorkingArea;
            // Example: a button whose bottom is at screen y 1000 with a 90-pixel maximum menu
            // height, against a working area ending at 1040, gives 1090, which is past 1040. The
            // point then becomes y -90, so the menu ends at the button's top.
            if (PointToScreen(pt).Y + CalculateMaxMenuHeight() > rcScreen.Bottom) {
                pt.Y = -CalculateMaxMenuHeight();
            }
            pmnuMenu.Show(this, pt, nAlign);
        }

        private void OnMenuExit()
        {
            // Both Collapse and OnMenuItemClicked call this; the guard makes the second call do
            // nothing.
            if (!m_bMenuShown) { return; }
            m_bMenuPressed = false;
            m_bMenuShown = false;
            if (m_bDisposed) { return; }
            DrawTheButton();
            raise_MenuDropped(this, false);
        }

        /// <summary>
        /// A chosen menu item, mapped back to its PowerButtonDemoMenuItem by its menu ID: a
        /// hyperlink item opens its address, and the item's Click is raised.
        /// </summary>
        internal void OnMenuItemClicked(int iMenuId)
        {
            // The button is redrawn as released before the item's handlers run.
            OnMenuExit();
            PowerButtonDemoMenuItem pMenuItem = FindMenuItemById(m_miMenuItems, iMenuId);
            if (pMenuItem == null) { return; }
            // The address opens before the item's Click is raised.
            if (pMenuItem.Hyperlink) { OpenAddress(pMenuItem.HyperlinkAddress); }
            pMenuItem.raise_Click(pMenuItem, EventArgs.Empty);
        }

        /// <summary>
        /// A menu item's shortcut pressed while its button's form is active raises its Click.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static bool ProcessMenuShortcut(Form pActiveForm, Keys keyData)
        {
            if (pActiveForm == null) { return false; }
            // Shortcut.None gives an empty string, so keys that cannot be shortcuts stop here.
            string strShortcut = InternalMenuItem.KeyToString((Shortcut)keyData);
            if (strShortcut.Length == 0) { return false; }
            PowerButtonDemo pButton = SearchInsideActiveForm(pActiveForm, strShortcut);
            if (pButton == null) { return false; }
            PowerButtonDemoMenuItem pMenuItem = pButton.FindMenuItemByShortcut(pButton.MenuItems, keyData);
            // Returning false for a missing or disabled item lets the key go on to its window.
            if (pMenuItem == null || !pMenuItem.Enabled) { return false; }
            pMenuItem.raise_Click(pMenuItem, EventArgs.Empty);
            // True tells the message loop that the key is handled and must not be dispatched.
            return true;
        }

        private class ShortcutFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) { return false; }
                // The virtual key in wParam, combined with the current modifiers, matches the
                // Shortcut values: S (0x53) with Control gives Shortcut.CtrlS.
                Keys keyData = (Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys;
                // Keys go to the window with the focus, which is in the active form.
                Control pTarget = Control.FromHandle(m.HWnd);
                // The form is the target itself when it is one, otherwise the form containing it,
                // otherwise the active form.
                Form pActiveForm = (pTarget as Form) ?? (pTarget != null ? pTarget.FindForm() : null) ?? Form.ActiveForm;
                return ProcessMenuShortcut(pActiveForm, keyData);
            }
        }

        //***********************************************************
        //  Sounds and hyperlink
        //***********************************************************

        /// <summary>
        /// Loads a .wav file into global memory as PlayButtonSound plays it: its length in the
        /// first 4 bytes, the file after them. The block it replaces is freed; an empty name
        /// leaves none. A file that cannot be read is refused with a message and changes nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        private unsafe bool LoadSoundFile(string strFile, ref IntPtr hgMemory)
        {
            byte[] data = null;
            if (!string.IsNullOrEmpty(strFile)) {
                // The whole file is read before the old block is touched, so a read failure
                // returns false with the previous sound still in place.
                try {
                    data = File.ReadAllBytes(strFile);
                }
                catch (Exception ex) {
                    MessageBox.Show("The sound file cannot be read: " + ex.Message,
                        "Pelvatra PowerButton", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (hgMemory != IntPtr.Zero) {
                Module.GlobalFree((void*)hgMemory);
                hgMemory = IntPtr.Zero;
            }
            // An empty name ends with no block and counts as success.
            if (data == null) { return true; }
            // GMEM_MOVEABLE
            IntPtr hgNew = (IntPtr)Module.GlobalAlloc(2u, (uint)(data.Length + 4));
            if (hgNew == IntPtr.Zero) { return false; }
            // A moveable block has to be locked to get a pointer, and is unlocked once the copy is
            // done.
            IntPtr ptrBlock = Module.GlobalLock(hgNew);
            Marshal.WriteInt32(ptrBlock, data.Length);
            Marshal.Copy(data, 0, IntPtr.Add(ptrBlock, 4), data.Length);
            Module.GlobalUnlock(hgNew);
            hgMemory = hgNew;
            return true;
        }

        private void OpenHyperlink()
        {
            // The link counts as visited only when ShellExecuteW reports success.
            if (OpenAddress(m_strHyperlinkAddress)) { m_bVisited = true; }
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private unsafe bool OpenAddress(string strAddress)
        {
            if (string.IsNullOrEmpty(strAddress)) { return false; }
            fixed (char* pszOperation = "open", pszFile = strAddress) {
                // SW_SHOWNORMAL; a result above 32 means success.
                long lResult = (long)Module.ShellExecuteW((HWND__*)(IsHandleCreated ? Handle : IntPtr.Zero), (ushort*)pszOperation, (ushort*)pszFile, null, null, 1);
                return lResult > 32;
            }
        }

        //***********************************************************
        //  Dispose
        //***********************************************************

        protected override unsafe void Dispose(bool disposing)
        {
            // m_bDisposed makes a second Dispose skip the frees and only call the base.
            if (!m_bDisposed) {
                m_bDisposed = true;
                // Global blocks, the font handle and the version buffer are freed on both paths,
                // because they are not reached through managed references.
                if (m_hgClickSoundMemory != IntPtr.Zero) { Module.GlobalFree((void*)m_hgClickSoundMemory); m_hgClickSoundMemory = IntPtr.Zero; }
                if (m_hgMouseInSoundMemory != IntPtr.Zero) { Module.GlobalFree((void*)m_hgMouseInSoundMemory); m_hgMouseInSoundMemory = IntPtr.Zero; }
                if (m_hUnderlineFont != IntPtr.Zero) {
                    // m_hUnderlineFont holds a GCHandle to a Font: the font is disposed, then the
                    // handle is freed so that it no longer holds the font.
                    GCHandle hFont = GCHandle.FromIntPtr(m_hUnderlineFont);
                    ((Font)hFont.Target).Dispose();
                    hFont.Free();
                    m_hUnderlineFont = IntPtr.Zero;
                }
                ReleaseParentMemoryDC();
                if (m_osVer != IntPtr.Zero) { Marshal.FreeHGlobal(m_osVer); m_osVer = IntPtr.Zero; }
                // Managed objects are disposed only when disposing is true.
                if (disposing) {
                    if (m_tooltip != null) { m_tooltip.Dispose(); }
                    if (frmDialog != null) { frmDialog.Dispose(); }
                    if (m_license != null) { m_license.Dispose(); m_license = null; }
                }
            }
            base.Dispose(disposing);
        }
    }
}
