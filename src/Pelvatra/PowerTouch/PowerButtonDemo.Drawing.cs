using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelvatra.PowerTouch
{
    // The painting of PowerButtonDemo: every part is drawn through Module on the DC handed down
    // as pcdc (a CDC whose HDC sits at +4); text and images, which the control holds as
    // System.Drawing objects, are drawn with a Graphics made from that HDC.
    public partial class PowerButtonDemo
    {
        private const int PS_SOLID = 0;
        private const int PS_DASH = 1;
        private const int PS_DOT = 2;
        private const int NULL_BRUSH = 5;
        private const uint SRCCOPY = 0x00CC0020u;

        // XP face and hot-tracking colours (packed 0x00BBGGRR).
        private const uint XP_FACE_LIGHT = 0x00FFFFFFu;
        private const uint XP_FACE_BLUE = 0x00D8E9ECu;
        private const uint XP_FACE_SILVER = 0x00E3DFE0u;
        private const uint XP_HOT_OUTER = 0x000097E5u;
        private const uint XP_HOT_INNER = 0x00CFF0FFu;
        private const uint XP_DEFAULT_OUTER = 0x00EE8269u;
        private const uint XP_DEFAULT_INNER = 0x00FFE7CEu;

        /// <summary>
        /// Redraws the button at once on its own window DC; nothing is drawn before the window
        /// exists and shows.
        /// </summary>
        private unsafe void DrawTheButton([MarshalAs(UnmanagedType.Bool)] bool bIsLastCallForTheDraw)
        {
            if (m_bDisposed || !IsHandleCreated || !Visible) { return; }
            IntPtr ptrWin = Handle;
            IntPtr hdc = Module.GetDC(ptrWin.ToInt32());
            if (hdc == IntPtr.Zero) { return; }
            CRect rcClient = ClientCRect();
            DrawTheButton(Module.DcFromHandle(hdc), &rcClient, bIsLastCallForTheDraw);
            Module.ReleaseDC(ptrWin.ToInt32(), hdc);
        }

        /// <summary>
        /// The whole painting of the button in its current state: background, border, image,
        /// text, menu button, default and focus borders. With bIsLastCallForTheDraw the copy of
        /// the parent's background is released afterwards, so the next draw takes it anew.
        /// </summary>
        private unsafe void DrawTheButton(IntPtr pcdc, CRect* crcBounds, [MarshalAs(UnmanagedType.Bool)] bool bIsLastCallForTheDraw)
        {
            if (m_bDisposed || pcdc == IntPtr.Zero) { return; }
            CDC* pdc = (CDC*)pcdc;
            CRect rcButton = *crcBounds;
            if (rcButton.right <= rcButton.left || rcButton.bottom <= rcButton.top) { return; }

            FillTheBackground(pcdc, rcButton, bIsLastCallForTheDraw);
            if (!IsButtonTransparent())
            {
                PowerButtonDemoEnum.asdFlatStyle nStyle = GetDrawStyle();
                CRect rcInner = rcButton;
                if (m_bDefault && nStyle != PowerButtonDemoEnum.asdFlatStyle.XPStyle)
                {
                    // The default button gets a dark outer frame; the rest is drawn inside it.
                    PaintFrame(pdc, rcInner, 1, 0u);
                    Module.DeflateRect(&rcInner, 1, 1);
                }
                DrawBorder(pcdc, rcInner, nStyle);
                DrawButtonImage(pcdc, rcButton);
                DrawButtonText(pcdc, rcButton, nStyle);
                DrawMenuButton(pdc, rcButton);
                if (Focused) { DrawFocusBorder(pcdc, 1); }
            }
            if (bIsLastCallForTheDraw) { ReleaseParentMemoryDC(); }
        }

        private CRect ClientCRect()
        {
            CRect rc;
            rc.left = 0;
            rc.top = 0;
            rc.right = ClientSize.Width;
            rc.bottom = ClientSize.Height;
            return rc;
        }

        /// <summary>
        /// The look to draw: System follows the system's style, and XPPopup is XP only while the
        /// mouse is over the button, flat otherwise.
        /// </summary>
        private PowerButtonDemoEnum.asdFlatStyle GetDrawStyle()
        {
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.System) {
                return SystemIsStandard() ? PowerButtonDemoEnum.asdFlatStyle.Standard : PowerButtonDemoEnum.asdFlatStyle.XPStyle;
            }
            if (m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.XPPopup) {
                return IsXPPopupApplicable() ? PowerButtonDemoEnum.asdFlatStyle.XPStyle : PowerButtonDemoEnum.asdFlatStyle.Flat;
            }
            return m_nFlatStyle;
        }

        private PowerButtonDemoEnum.asdFlatStyle GetSystemStyleValue()
        {
            // Visual styles in force mean the system draws XP buttons; otherwise standard ones.
            return Application.RenderWithVisualStyles ? PowerButtonDemoEnum.asdFlatStyle.XPStyle : PowerButtonDemoEnum.asdFlatStyle.Standard;
        }

        [return: MarshalAs(UnmanagedType.Bool)]
        private bool IsDownState()
        {
            return m_bMousePressed || m_bTogglePressed || (m_bMenuPressed && IsMenuStyleDropEnabled());
        }

        private static unsafe void PaintFrame(CDC* pdc, CRect rc, int nWidth, uint crColor)
        {
            int cx = rc.right - rc.left;
            int cy = rc.bottom - rc.top;
            Module.PaintRect(pdc, rc.left, rc.top, cx, nWidth, crColor);
            Module.PaintRect(pdc, rc.left, rc.bottom - nWidth, cx, nWidth, crColor);
            Module.PaintRect(pdc, rc.left, rc.top, nWidth, cy, crColor);
            Module.PaintRect(pdc, rc.right - nWidth, rc.top, nWidth, cy, crColor);
        }

        private unsafe void DrawLineBorder(CDC* pdc, CRect rc, int nPenStyle, uint crColor)
        {
            HDC__* hdc = Module.GetHdc(pdc);
            if (nPenStyle == PS_SOLID && IsRoundedStyleApplied()) {
                // A solid line follows the button's shape: its region less the one a pixel inside.
                CRgn rgnOuter, rgnInner;
                CRect rcInner = rc;
                Module.DeflateRect(&rcInner, 1, 1);
                CreateButtonRegion(&rgnOuter, rc);
                CreateButtonRegion(&rgnInner, rcInner);
                Module.CombineRegion(&rgnOuter, &rgnOuter, &rgnInner, 4);
                HBRUSH__* hBrush = Module.CreateSolidBrush(crColor);
                Module.FillRgn(hdc, (HRGN__*)Module.GetSafeHandle((CGdiObject*)&rgnOuter), hBrush);
                Module.DeleteObject((void*)hBrush);
                Module.DeleteObject(Module.GetSafeHandle((CGdiObject*)&rgnOuter));
                Module.DeleteObject(Module.GetSafeHandle((CGdiObject*)&rgnInner));
                return;
            }
            PenRectangle(hdc, rc, nPenStyle, crColor);
        }

        // The outline of a rectangle in a pen of the style and colour given.
        private static unsafe void PenRectangle(HDC__* hdc, CRect rc, int nPenStyle, uint crColor)
        {
            HPEN__* hPen = Module.CreatePen(nPenStyle, 1, crColor);
            void* pOldPen = Module.SelectObject(hdc, (void*)hPen);
            void* pOldBrush = Module.SelectObject(hdc, Module.GetStockObject(NULL_BRUSH));
            Module.Rectangle(hdc, rc.left, rc.top, rc.right, rc.bottom);
            Module.SelectObject(hdc, pOldBrush);
            Module.SelectObject(hdc, pOldPen);
            Module.DeleteObject((void*)hPen);
        }

        /// <summary>
        /// Draws one border line of the style given, in the colour given.
        /// </summary>
        private unsafe void DrawBorderStyle(CDC* pdc, CRect rc, PowerButtonDemoEnum.asdBorderStyle nBorderStyle, uint crColor)
        {
            switch (nBorderStyle) {
                case PowerButtonDemoEnum.asdBorderStyle.Solid:
                    DrawLineBorder(pdc, rc, PS_SOLID, crColor);
                    break;
                case PowerButtonDemoEnum.asdBorderStyle.Dots:
                    DrawLineBorder(pdc, rc, PS_DOT, crColor);
                    break;
                case PowerButtonDemoEnum.asdBorderStyle.Dashes:
                    DrawLineBorder(pdc, rc, PS_DASH, crColor);
                    break;
                case PowerButtonDemoEnum.asdBorderStyle.DoubleLine:
                    DrawLineBorder(pdc, rc, PS_SOLID, crColor);
                    Module.DeflateRect(&rc, 2, 2);
                    DrawLineBorder(pdc, rc, PS_SOLID, crColor);
                    break;
            }
        }

        private static unsafe void DrawBevel(CDC* pdc, CRect rc, int nBevel, uint crUpper, uint crLower)
        {
            for (int i = 0; i < nBevel; i++) {
                int cx = rc.right - rc.left - 2 * i;
                int cy = rc.bottom - rc.top - 2 * i;
                if (cx <= 0 || cy <= 0) { break; }
                Module.PaintRect(pdc, rc.left + i, rc.top + i, cx, 1, crUpper);
                Module.PaintRect(pdc, rc.left + i, rc.top + i, 1, cy, crUpper);
                Module.PaintRect(pdc, rc.left + i, rc.bottom - 1 - i, cx, 1, crLower);
                Module.PaintRect(pdc, rc.right - 1 - i, rc.top + i, 1, cy, crLower);
            }
        }

        /// <summary>
        /// The border of the look: a line by border style, with the bevel of the standard look
        /// (only while hovered or pressed for a CoolButton), the bevel of a hovered popup, or the
        /// XP frame with its hot-tracking and default rings.
        /// </summary>
        private unsafe void DrawBorder(IntPtr pcdc, CRect rc, PowerButtonDemoEnum.asdFlatStyle nStyle)
        {
            CDC* pdc = (CDC*)pcdc;
            bool bDown = IsDownState() && (m_bEnableDownProperties || m_nFlatStyle == PowerButtonDemoEnum.asdFlatStyle.Standard);
            PowerButtonDemoEnum.asdBorderStyle nBorderStyle = GetBorderStyle();
            if (nStyle == PowerButtonDemoEnum.asdFlatStyle.XPStyle) {
                uint crBorder = IsXPBorderColorCustom() ? GetButtonBorderColor() : Module.GetXPBorderColor(!Enabled, (int)GetXPColorScheme());
                DrawBorderStyle(pdc, rc, nBorderStyle, crBorder);
                CRect rcRing = rc;
                Module.DeflateRect(&rcRing, 1, 1);
                if (Enabled && m_bMouseIn && !bDown) {
                    PaintFrame(pdc, rcRing, 1, XP_HOT_OUTER);
                    Module.DeflateRect(&rcRing, 1, 1);
                    PaintFrame(pdc, rcRing, 1, XP_HOT_INNER);
                }
                else if (Enabled && (m_bDefault || Focused) && !bDown) {
                    PaintFrame(pdc, rcRing, 1, XP_DEFAULT_OUTER);
                    Module.DeflateRect(&rcRing, 1, 1);
                    PaintFrame(pdc, rcRing, 1, XP_DEFAULT_INNER);
                }
                return;
            }

            uint crBorderColor = GetButtonBorderColor();
            DrawBorderStyle(pdc, rc, nBorderStyle, crBorderColor);
            CRect rcBevel = rc;
            if (nBorderStyle != PowerButtonDemoEnum.asdBorderStyle.None) {
                Module.DeflateRect(&rcBevel, 1, 1);
            }
            if (nStyle == PowerButtonDemoEnum.asdFlatStyle.Standard) {
                if (!m_bCoolButton || m_bMouseIn || bDown) {
                    if (bDown) { DrawBevel(pdc, rcBevel, m_nBevel, m_crBevelLowerShade, m_crBevelUpperShade); }
                    else { DrawBevel(pdc, rcBevel, m_nBevel, m_crBevelUpperShade, m_crBevelLowerShade); }
                }
            }
            else if (nStyle == PowerButtonDemoEnum.asdFlatStyle.Popup && (IsPopupApplicable() || bDown)) {
                if (bDown) { DrawBevel(pdc, rcBevel, 1, m_crBevelLowerShade, m_crBevelUpperShade); }
                else { DrawBevel(pdc, rcBevel, 1, m_crBevelUpperShade, m_crBevelLowerShade); }
            }
        }

        /// <summary>
        /// The dotted focus border inside the button; bShow 0 draws nothing, the redraw that
        /// follows leaves it out.
        /// </summary>
        private unsafe void DrawFocusBorder(IntPtr pdc, int bShow)
        {
            if (bShow == 0 || !m_bShowFocusBorder || !m_bActive || pdc == IntPtr.Zero) { return; }
            int nInset = 3 + ((GetDrawStyle() == PowerButtonDemoEnum.asdFlatStyle.Standard) ? m_nBevel : 0);
            CRect rc = ClientCRect();
            Module.DeflateRect(&rc, nInset, nInset);
            if (m_bMenu && m_nMenuButtonStyle == PowerButtonDemoEnum.asdMenuButtonStyle.PushButtonAndDropdownMenu) {
                CRect rcMenu = GetMenuButtonRect(ClientCRect());
                if (m_nMenuButtonAlignment == PowerButtonDemoEnum.asdMenuAlignment.RightAligned) { rc.right = rcMenu.left - 2; }
                else { rc.left = rcMenu.right + 2; }
            }
            if (rc.right <= rc.left || rc.bottom <= rc.top) { return; }
            PenRectangle(Module.GetHdc((CDC*)pdc), rc, PS_DOT, GetCurrentForeColor());
        }

        /// <summary>
        /// The background: the parent's background where it shows (transparent, translucent or
        /// rounded buttons), then the gradient or colour of the current state, blended with the
        /// parent by TranslucentLevel when translucent, and the pressed menu part of a split
        /// button in the down colour.
        /// </summary>
        private unsafe void FillTheBackground(IntPtr pcdc, CRect Bounds, [MarshalAs(UnmanagedType.Bool)] bool bIsLastCallForTheDraw)
        {
            CDC* pdc = (CDC*)pcdc;
            bool bTranslucent = m_nTranslucentStyle != PowerButtonDemoEnum.asdTranslucentStyle.NoTranslucent;
            bool bRounded = IsRoundedStyleApplied();
            if (bTranslucent || bRounded) {
                if (m_cdcParentMemoryDC == IntPtr.Zero) { DrawParentmemoryDC(); }
                Module.BitBlt(Module.GetHdc(pdc), Bounds.left, Bounds.top, Module.RectWidth(&Bounds), Module.RectHeight(&Bounds), (HDC__*)m_cdcParentMemoryDC, Bounds.left, Bounds.top, SRCCOPY);
            }
            if (IsButtonTransparent()) { return; }

            CRgn rgnClip;
            if (bRounded) {
                // Only the inside of the rounded shape is filled; the corners keep the parent.
                CreateButtonRegion(&rgnClip, Bounds);
                Module.DcSelectClipRgn(pdc, &rgnClip, 5);
            }
            if (bTranslucent) {
                using (Graphics g = Graphics.FromHdc((IntPtr)Module.GetHdc(pdc)))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, m_nTranslucentLevel)), ColorTranslator.FromWin32((int)GetCurrentBackColor())))) {
                    if (bRounded) { g.Clip = CreateButtonRegionPath(Bounds); }
                    g.FillRectangle(brush, Bounds.left, Bounds.top, Module.RectWidth(&Bounds), Module.RectHeight(&Bounds));
                }
            }
            else if (!GradientBackground(pcdc, Bounds)) {
                if (GetDrawStyle() == PowerButtonDemoEnum.asdFlatStyle.XPStyle && !(!Enabled && m_bEnableDisabledProperties)) {
                    // The XP face: light at the top, the scheme's face colour at the bottom.
                    uint crFace = (GetXPColorScheme() == PowerButtonDemoEnum.asdXPColorScheme.Silver) ? XP_FACE_SILVER : XP_FACE_BLUE;
                    Module.FillGradient(pcdc, Bounds, (short)PowerButtonDemoEnum.asdGradientFillStyle.GradientStyleXPStyle1, 0, XP_FACE_LIGHT, crFace, m_hDll, m_bWin2k, (short)(IsDownState() ? 1 : (m_bMouseIn ? 2 : 0)), (short)PowerButtonDemoEnum.asdFlatStyle.XPStyle, m_bMenuPressed);
                }
                else {
                    Module.PaintRect(pdc, Bounds.left, Bounds.top, Module.RectWidth(&Bounds), Module.RectHeight(&Bounds), GetCurrentBackColor());
                }
                if (m_bMenuPressed && IsMenuStylePushDropEnabled() && m_bEnableDownProperties) {
                    CRect rcMenu = GetMenuButtonRect(Bounds);
                    Module.PaintRect(pdc, rcMenu.left, rcMenu.top, Module.RectWidth(&rcMenu), Module.RectHeight(&rcMenu), m_crDownBackColor);
                }
            }
            if (bRounded) {
                Module.DcSelectClipRgn(pdc, null, 5);
                Module.DeleteObject(Module.GetSafeHandle((CGdiObject*)&rgnClip));
            }
        }

        /// <summary>
        /// A split button with its menu part pressed: the main part in its normal gradient, the
        /// menu part in the down gradient.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawMenuButtonGradient(IntPtr pcdc, CRect Bounds)
        {
            bool bDrawn = m_bMouseIn ? DrawMouseInGradient(pcdc, Bounds) : DrawGradient(pcdc, Bounds);
            if (m_bEnableDownProperties && m_bDownGradient) {
                if (!bDrawn) { return false; }
                Module.FillGradient(pcdc, GetMenuButtonRect(Bounds), (short)m_nDownGradientStyle, (short)m_nDownGradientStyleVariant, m_crDownGradientColor1, m_crDownGradientColor2, m_hDll, m_bWin2k, 1, (short)GetDrawStyle(), true);
            }
            return bDrawn;
        }

        /// <summary>
        /// The XP gradient styles under the XP look, in the colours of the current state.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Bool)]
        private bool DrawGradientXPStylesOnXPAppearance(IntPtr pcdc, CRect Bounds)
        {
            short sMouseMode = 0;
            uint crColor1 = m_crGradientColor1;
            uint crColor2 = m_crGradientColor2;
            if (IsDownState() && !(m_bMenuPressed && IsMenuStylePushDropEnabled())) {
                sMouseMode = 1;
                if (m_bEnableDownProperties && m_bDownGradient) {
                    crColor1 = m_crDownGradientColor1;
                    crColor2 = m_crDownGradientColor2;
                }
            }
            else if (m_bMouseIn) {
                sMouseMode = 2;
                if (m_bEnableMouseInProperties && m_bMouseInGradient) {
                    crColor1 = m_crMouseInGradientColor1;
                    crColor2 = m_crMouseInGradientColor2;
                }
            }
            Module.FillGradient(pcdc, Bounds, (short)m_nGradientStyle, (short)m_nGradientStyleVariant, crColor1, crColor2, m_hDll, m_bWin2k, sMouseMode, (short)PowerButtonDemoEnum.asdFlatStyle.XPStyle, m_bMenuPressed);
            return true;
        }

        //***********************************************************
        //  Parent background and window shape
        //***********************************************************

        /// <summary>
        /// Takes a copy of what the parent shows under the button (its colour and background
        /// image) into the parent memory DC, from which transparent, translucent and rounded
        /// buttons draw what lies beneath them.
        /// </summary>
        private void DrawParentmemoryDC()
        {
            if (m_bDisposed || Width <= 0 || Height <= 0) { return; }
            ReleaseParentMemoryDC();
            using (Bitmap bmp = new Bitmap(Width, Height)) {
                using (Graphics g = Graphics.FromImage(bmp)) {
                    g.Clear(ColorTranslator.FromWin32((int)GetParentBackColor()));
                    if (Parent != null && Parent.BackgroundImage != null) {
                        g.DrawImage(Parent.BackgroundImage, -Left, -Top, Parent.BackgroundImage.Width, Parent.BackgroundImage.Height);
                    }
                }
                IntPtr hScreenDC = Module.GetDC(0);
                m_cdcParentMemoryDC = Module.CreateCompatibleDC(hScreenDC);
                Module.ReleaseDC(0, hScreenDC);
                if (m_cdcParentMemoryDC == IntPtr.Zero) { return; }
                m_cbmpBitmap = bmp.GetHbitmap();
                m_pcbmpOldBitmap = Module.SelectObject(m_cdcParentMemoryDC, m_cbmpBitmap);
            }
        }

        private unsafe void ReleaseParentMemoryDC()
        {
            if (m_cdcParentMemoryDC != IntPtr.Zero) {
                Module.SelectObject(m_cdcParentMemoryDC, m_pcbmpOldBitmap);
                Module.DeleteDC(m_cdcParentMemoryDC);
                m_cdcParentMemoryDC = IntPtr.Zero;
            }
            if (m_cbmpBitmap != IntPtr.Zero) {
                Module.DeleteObject((void*)m_cbmpBitmap);
                m_cbmpBitmap = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Takes the parent's background anew for a see-through button; with
        /// bCheckIfTransparent set, only when it is transparent or translucent.
        /// </summary>
        private void SetTransparentWindow(int bCheckIfTransparent)
        {
            if (bCheckIfTransparent != 0 && m_nTranslucentStyle == PowerButtonDemoEnum.asdTranslucentStyle.NoTranslucent) { return; }
            if (IsHandleCreated) { DrawParentmemoryDC(); }
        }

        private int GetCornerEllipse()
        {
            // Rounding level 0 rounds a little, any other level twice as much.
            return IsRoundedAndLevel2() ? 12 : 6;
        }

        /// <summary>
        /// The button's shape: a rounded rectangle whose square corners (CornerStyle 0, corners
        /// in the order top-left, top-right, bottom-right, bottom-left) are filled in again.
        /// </summary>
        private unsafe void CreateButtonRegion(CRgn* prgn, CRect Bounds)
        {
            int nEllipse = GetCornerEllipse();
            int nCorner = nEllipse / 2 + 1;
            Module.CreateRoundRectRegion(prgn, Bounds.left, Bounds.top, Bounds.right + 1, Bounds.bottom + 1, nEllipse, nEllipse);
            for (short N = 0; N <= 3; N++) {
                if (ParseIndexData(m_strCornerStyle, N) != 0) { continue; }
                int x = (N == 1 || N == 2) ? Bounds.right - nCorner : Bounds.left;
                int y = (N >= 2) ? Bounds.bottom - nCorner : Bounds.top;
                CRgn rgnCorner;
                Module.CreateRectRegion(&rgnCorner, x, y, x + nCorner, y + nCorner);
                Module.CombineRegion(prgn, prgn, &rgnCorner, 2);
                Module.DeleteObject(Module.GetSafeHandle((CGdiObject*)&rgnCorner));
            }
        }

        private unsafe Region CreateButtonRegionPath(CRect Bounds)
        {
            CRgn rgn;
            CreateButtonRegion(&rgn, Bounds);
            Region region = Region.FromHrgn((IntPtr)Module.GetSafeHandle((CGdiObject*)&rgn));
            Module.DeleteObject(Module.GetSafeHandle((CGdiObject*)&rgn));
            return region;
        }

        /// <summary>
        /// Gives the window the shape that CornerStyle and CornerRoundingLevel describe, or its
        /// plain rectangle when no corner is rounded.
        /// </summary>
        private unsafe void SetControlRgn()
        {
            if (!IsHandleCreated || m_bDisposed) { return; }
            HWND__* hWnd = (HWND__*)Handle;
            if (!IsRoundedStyleApplied()) {
                Module.SetWindowRgn(hWnd, null, 1);
                return;
            }
            CRgn rgn;
            CreateButtonRegion(&rgn, ClientCRect());
            // The window owns the region from here on.
            Module.SetWindowRgn(hWnd, (HRGN__*)Module.GetSafeHandle((CGdiObject*)&rgn), 1);
        }

        //***********************************************************
        //  Image, text and menu button
        //***********************************************************

        private Image GetCurrentImage(out ContentAlignment nAlign, out PowerButtonDemoEnum.asdImageStyle nImageStyle, out uint crTransparent)
        {
            Image imgUp = GetActiveUpImage();
            nAlign = m_nImageAlign;
            nImageStyle = m_nImageStyle;
            crTransparent = m_crImageTransparentColor;
            if (!Enabled && m_bEnableDisabledProperties && m_imgDisabledImage != null) {
                nAlign = m_nDisabledImageAlign;
                nImageStyle = m_nDisabledImageStyle;
                crTransparent = m_crDisabledImageTransparentColor;
                return m_imgDisabledImage;
            }
            if (Enabled && IsDownState() && m_bEnableDownProperties && m_imgDownImage != null) {
                nAlign = m_nDownImageAlign;
                nImageStyle = m_nDownImageStyle;
                crTransparent = m_crDownImageTransparentColor;
                return m_imgDownImage;
            }
            if (Enabled && m_bMouseIn && m_bEnableMouseInProperties && m_imgMouseInImage != null) {
                nAlign = m_nMouseInImageAlign;
                nImageStyle = m_nMouseInImageStyle;
                crTransparent = m_crMouseInImageTransparentColor;
                return m_imgMouseInImage;
            }
            return imgUp;
        }

        private static Rectangle AlignRectangle(Rectangle rcArea, Size size, ContentAlignment nAlign)
        {
            int x = rcArea.Left;
            int y = rcArea.Top;
            if ((nAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) {
                x = rcArea.Left + (rcArea.Width - size.Width) / 2;
            }
            else if ((nAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) {
                x = rcArea.Right - size.Width;
            }
            if ((nAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) {
                y = rcArea.Top + (rcArea.Height - size.Height) / 2;
            }
            else if ((nAlign & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) {
                y = rcArea.Bottom - size.Height;
            }
            return new Rectangle(x, y, size.Width, size.Height);
        }

        private Rectangle GetContentArea(CRect Bounds, string strMargins)
        {
            if (m_bMenu) {
                CRect rcMenu = GetMenuButtonRect(Bounds);
                if (m_nMenuButtonAlignment == PowerButtonDemoEnum.asdMenuAlignment.RightAligned) { Bounds.right = rcMenu.left; }
                else { Bounds.left = rcMenu.right; }
            }
            return Rectangle.FromLTRB(Bounds.left + ParseIndexData(strMargins, 0), Bounds.top + ParseIndexData(strMargins, 1),
                Bounds.right - ParseIndexData(strMargins, 2), Bounds.bottom - ParseIndexData(strMargins, 3));
        }

        /// <summary>
        /// The image of the current state, aligned in the image margins or stretched over them,
        /// with the effect of the state: Popup raises it when hovered and sinks it when pressed,
        /// Lighter and Darker change its colours.
        /// </summary>
        private unsafe void DrawButtonImage(IntPtr pcdc, CRect Bounds)
        {
            ContentAlignment nAlign;
            PowerButtonDemoEnum.asdImageStyle nImageStyle;
            uint crTransparent;
            Image img = GetCurrentImage(out nAlign, out nImageStyle, out crTransparent);
            if (img == null) { return; }
            Rectangle rcArea = GetContentArea(Bounds, m_strImageMargins);
            Rectangle rcImage = (nImageStyle == PowerButtonDemoEnum.asdImageStyle.Stretched) ? rcArea : AlignRectangle(rcArea, img.Size, nAlign);

            PowerButtonDemoEnum.asdImageEffect nEffect = PowerButtonDemoEnum.asdImageEffect.NoEffect;
            if (Enabled && IsDownState()) { nEffect = m_nImageEffectWhenMouseDown; }
            else if (Enabled && m_bMouseIn) { nEffect = m_nImageEffectWhenMouseOver; }
            if (nEffect == PowerButtonDemoEnum.asdImageEffect.Popup) {
                rcImage.Offset(IsDownState() ? 1 : -1, IsDownState() ? 1 : -1);
            }

            m_crActiveImageTransparentColor = crTransparent;
            CRect crcImage;
            crcImage.left = rcImage.Left;
            crcImage.top = rcImage.Top;
            crcImage.right = rcImage.Right;
            crcImage.bottom = rcImage.Bottom;
            if (nEffect == PowerButtonDemoEnum.asdImageEffect.Lighter || nEffect == PowerButtonDemoEnum.asdImageEffect.Darker) {
                using (Bitmap bmp = new Bitmap(img)) {
                    IntPtr hSource = bmp.GetHbitmap();
                    IntPtr hEffect = CreateDarkerOrLighterBitmap(hSource, (uint)bmp.Width, (uint)bmp.Height, crTransparent, nEffect == PowerButtonDemoEnum.asdImageEffect.Darker);
                    Module.DeleteObject((void*)hSource);
                    if (hEffect != IntPtr.Zero) {
                        using (Image imgEffect = Image.FromHbitmap(hEffect)) {
                            DrawImage(pcdc, imgEffect, &crcImage);
                        }
                        Module.DeleteObject((void*)hEffect);
                        return;
                    }
                }
            }
            if (!Enabled && img != m_imgDisabledImage) {
                // Without a disabled image the image is drawn greyed.
                using (Graphics g = Graphics.FromHdc((IntPtr)Module.GetHdc((CDC*)pcdc))) {
                    ControlPaint.DrawImageDisabled(g, img, rcImage.X, rcImage.Y, BackColor);
                }
                return;
            }
            DrawImage(pcdc, img, &crcImage);
        }

        // The transparent colour of the image being drawn, chosen by the state.
        private uint m_crActiveImageTransparentColor;

        /// <summary>
        /// Draws the image into the bounds, its transparent colour left out, turned by nRotation
        /// degrees (a multiple of 90).
        /// </summary>
        private unsafe void DrawImage(IntPtr pcdc, Image imgImage, CRect* crcBounds, int nRotation)
        {
            if (imgImage == null || pcdc == IntPtr.Zero) { return; }
            using (Graphics g = Graphics.FromHdc((IntPtr)Module.GetHdc((CDC*)pcdc)))
            using (ImageAttributes attributes = new ImageAttributes())
            using (Bitmap bmp = new Bitmap(imgImage)) {
                switch (((nRotation % 360) + 360) % 360) {
                    case 90: bmp.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                    case 180: bmp.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                    case 270: bmp.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                }
                Color crKey = ColorTranslator.FromWin32((int)m_crActiveImageTransparentColor);
                attributes.SetColorKey(crKey, crKey);
                Rectangle rcDest = Rectangle.FromLTRB(crcBounds->left, crcBounds->top, crcBounds->right, crcBounds->bottom);
                g.DrawImage(bmp, rcDest, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        private uint GetCurrentForeColor()
        {
            if (!Enabled && m_bEnableDisabledProperties) { return m_crDisabledForeColor; }
            if (IsDownState() && m_bEnableDownProperties) { return m_crDownForeColor; }
            if (m_bMouseIn && m_bEnableMouseInProperties) { return m_crMouseInForeColor; }
            return (uint)ColorTranslator.ToWin32(ForeColor);
        }

        private Font GetCurrentFont()
        {
            Font font = Font;
            if (!Enabled && m_bEnableDisabledProperties && m_fntDisabledFont != null) { font = m_fntDisabledFont; }
            else if (IsDownState() && m_bEnableDownProperties && m_fntDownFont != null) { font = m_fntDownFont; }
            else if (m_bMouseIn && m_bEnableMouseInProperties && m_fntMouseInFont != null) { font = m_fntMouseInFont; }
            return font;
        }

        /// <summary>
        /// The text (or, in hyperlink mode with ShowHyperlink, the address underlined) in the
        /// font and colour of the state, aligned in the text margins, wrapped with TextWrap and
        /// moved by one pixel while pressed.
        /// </summary>
        private unsafe void DrawButtonText(IntPtr pcdc, CRect Bounds, PowerButtonDemoEnum.asdFlatStyle nStyle)
        {
            bool bShowAddress = m_bHyperlink && m_bShowHyperlink;
            string strText = bShowAddress ? m_strHyperlinkAddress : Text;
            if (string.IsNullOrEmpty(strText)) { return; }
            Rectangle rcText = GetContentArea(Bounds, m_strTextMargins);
            int iRightShift = 0, iBottomShift = 0;
            CheckAlignmentSpecialCases(ref iRightShift, ref iBottomShift);
            rcText.Offset(iRightShift, iBottomShift);
            if (IsDownState() && nStyle != PowerButtonDemoEnum.asdFlatStyle.Flat) { rcText.Offset(1, 1); }

            Font font = GetCurrentFont();
            if (bShowAddress) {
                // The underlined font is made once and held through m_hUnderlineFont.
                if (m_hUnderlineFont == IntPtr.Zero) {
                    m_hUnderlineFont = GCHandle.ToIntPtr(GCHandle.Alloc(new Font(font, font.Style | FontStyle.Underline)));
                }
                font = (Font)GCHandle.FromIntPtr(m_hUnderlineFont).Target;
            }
            using (Graphics g = Graphics.FromHdc((IntPtr)Module.GetHdc((CDC*)pcdc)))
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(ColorTranslator.FromWin32((int)GetCurrentForeColor()))) {
                format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                if (!m_bTextWrap) { format.FormatFlags |= StringFormatFlags.NoWrap; }
                if (RightToLeft == RightToLeft.Yes) { format.FormatFlags |= StringFormatFlags.DirectionRightToLeft; }
                Rectangle rcAligned = AlignRectangle(new Rectangle(0, 0, 3, 3), new Size(1, 1), m_nTextAlign);
                format.Alignment = (rcAligned.X == 0) ? StringAlignment.Near : (rcAligned.X == 1 ? StringAlignment.Center : StringAlignment.Far);
                format.LineAlignment = (rcAligned.Y == 0) ? StringAlignment.Near : (rcAligned.Y == 1 ? StringAlignment.Center : StringAlignment.Far);
                g.DrawString(strText, font, brush, rcText, format);
            }
        }

        private CRect GetMenuButtonRect(CRect Bounds)
        {
            CRect rcMenu = Bounds;
            if (m_nMenuButtonAlignment == PowerButtonDemoEnum.asdMenuAlignment.RightAligned) { rcMenu.left = Math.Max(Bounds.left, Bounds.right - m_nMenuButtonWidth); }
            else { rcMenu.right = Math.Min(Bounds.right, Bounds.left + m_nMenuButtonWidth); }
            return rcMenu;
        }

        /// <summary>
        /// The menu part: a dividing line for the split style and the downward triangle.
        /// </summary>
        private unsafe void DrawMenuButton(CDC* pdc, CRect Bounds)
        {
            if (!m_bMenu) { return; }
            CRect rcMenu = GetMenuButtonRect(Bounds);
            if (m_nMenuButtonStyle == PowerButtonDemoEnum.asdMenuButtonStyle.PushButtonAndDropdownMenu) {
                int x = (m_nMenuButtonAlignment == PowerButtonDemoEnum.asdMenuAlignment.RightAligned) ? rcMenu.left : rcMenu.right - 1;
                Module.PaintRect(pdc, x, rcMenu.top + 3, 1, Module.RectHeight(&rcMenu) - 6, GetButtonBorderColor());
            }
            if (m_bShowMenuButtonTriangle) {
                uint crTriangle = Enabled ? m_crMenuButtonTriangleColor : m_crDisabledForeColor;
                int cx = (rcMenu.left + rcMenu.right) / 2;
                int cy = (rcMenu.top + rcMenu.bottom) / 2 - 1;
                if (m_bMenuPressed) { cx++; cy++; }
                for (int i = 0; i < 4; i++) {
                    Module.PaintRect(pdc, cx - 3 + i, cy + i, 7 - 2 * i, 1, crTriangle);
                }
            }
        }

        //***********************************************************
        //  Helpers the properties rest on
        //***********************************************************

        /// <summary>
        /// The number at position sIndex of a semicolon-separated list such as "6;6;6;6"; 0 where
        /// the list has no such position or it is not a number.
        /// </summary>
        internal static int ParseIndexData(string strData, short sIndex)
        {
            if (strData == null || sIndex < 0) { return 0; }
            string[] straryParts = strData.Split(';');
            int nValue;
            if (sIndex >= straryParts.Length || !int.TryParse(straryParts[sIndex].Trim(), out nValue)) { return 0; }
            return nValue;
        }

        /// <summary>
        /// The largest bevel that leaves room inside the button: a quarter of its smaller side.
        /// </summary>
        private int GetBevelMaxSize()
        {
            return Math.Max(0, Math.Min(Width, Height) / 4);
        }

        /// <summary>
        /// The height of one menu item as InternalMenuItem measures it: 6 for a separator, else
        /// its font's line, at least 20; 0 for an invisible item.
        /// </summary>
        private int CalculateMenuHeight(PowerButtonDemoMenuItem pMenuItem)
        {
            if (!pMenuItem.Visible) { return 0; }
            if (string.Compare(pMenuItem.Text, "-") == 0) { return 6; }
            Font font = m_fntMenuFont ?? Font;
            return Math.Max(20, (int)Math.Ceiling(font.GetHeight()));
        }
    }
}
