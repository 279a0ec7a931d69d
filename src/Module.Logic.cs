using System;
using System.Runtime.InteropServices;

internal partial class Module
{
	// The library's instance handle, recorded by DllMain on process attach. The static
	// constructor stands in for the loader: it attaches with the module handle of this
	// library's file, whose resources hold the library's sounds.
	public static unsafe HINSTANCE__* g_hInstance;

	static unsafe Module()
	{
		fixed (char* pszPath = typeof(Module).Assembly.Location)
		{
			DllMain(LoadLibraryW((ushort*)pszPath), 1u, null);
		}
	}

	// The forms in which PowerButtonDemo calls the imports: handles as int or IntPtr.
	public static unsafe IntPtr GetDC(int hWnd) { return (IntPtr)GetDC((HWND__*)hWnd); }
	public static unsafe int ReleaseDC(int hWnd, IntPtr hDC) { return ReleaseDC((HWND__*)hWnd, (HDC__*)hDC); }
	public static unsafe IntPtr CreateCompatibleDC(IntPtr hdc) { return (IntPtr)CreateCompatibleDC((HDC__*)hdc); }
	public static unsafe IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight) { return (IntPtr)CreateCompatibleBitmap((HDC__*)hdc, nWidth, nHeight); }
	public static unsafe IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj) { return (IntPtr)SelectObject((HDC__*)hdc, (void*)hgdiobj); }
	public static unsafe int DeleteDC(IntPtr hdc) { return DeleteDC((HDC__*)hdc); }
	public static unsafe uint GetPixel(IntPtr hdc, int x, int y) { return GetPixel((HDC__*)hdc, x, y); }
	public static unsafe uint SetPixel(IntPtr hdc, int x, int y, uint crColor) { return SetPixel((HDC__*)hdc, x, y, crColor); }
	public static unsafe IntPtr DcFromHandle(IntPtr hDC) { return (IntPtr)DcFromHandle((HDC__*)hDC); }
	public static unsafe int EnableWindow(int hWnd, int bEnable) { return EnableWindow((HWND__*)hWnd, bEnable); }
	public static unsafe int SetCapture(int hWnd) { return (int)SetCapture((HWND__*)hWnd); }
	public static unsafe int SendMessageW(int hWnd, uint Msg, uint wParam, int lParam) { return SendMessageW((HWND__*)hWnd, Msg, wParam, lParam); }
	public static unsafe IntPtr GlobalLock(IntPtr hMem) { return (IntPtr)GlobalLock((void*)hMem); }
	public static unsafe int GlobalUnlock(IntPtr hMem) { return GlobalUnlock((void*)hMem); }
	public static unsafe int PlaySoundW(IntPtr pszSound, int hmod, uint fdwSound) { return PlaySoundW((ushort*)pszSound, (HINSTANCE__*)hmod, fdwSound); }
	public static unsafe int PlaySoundW(ushort nResourceId, HINSTANCE__* hmod, uint fdwSound) { return PlaySoundW((ushort*)nResourceId, hmod, fdwSound); }

	public static unsafe void FillGradient(IntPtr pdc, CRect Bounds, short sGradientStyle, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, IntPtr hDll, int bWin2k, short MouseMode, short sAppearance, bool bMenuPressed)
	{
		FillGradient((CDC*)pdc, Bounds, sGradientStyle, sGradientStyleVariant, crGradientColor1, crGradientColor2, (HINSTANCE__*)hDll, bWin2k, MouseMode, sAppearance, bMenuPressed);
	}

	/// <summary>
	/// Fills one rectangle of the DC with one colour (packed 0x00BBGGRR).
	/// </summary>
	public static unsafe void PaintRect(CDC* pdc, int x, int y, int cx, int cy, uint crColor)
	{
		tagRECT rect;
		SetRect(&rect, x, y, x + cx, y + cy);
		HBRUSH__* brush = CreateSolidBrush(crColor);
		FillRect(GetHdc(pdc), &rect, brush);
		DeleteObject((void*)brush);
	}

	// ---- Triangular gradients -------------------------------------------------------------
	// Each routine fills one half of Bounds, cut along a diagonal, with bands parallel to one
	// edge of that triangle: colour 1 at the opposite corner (the apex), colour 2 at the edge.
	// The diagonal ones run from the right-angle corner to the diagonal; the straight (ST, Low,
	// LeftRight, RightLeft) ones have horizontal or vertical bands.

	private static unsafe void TriangleBands(CDC* pdc, tagPOINT apex, tagPOINT edge1, tagPOINT edge2, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		int steps = Math.Max(Math.Max(Math.Abs(edge1.x - apex.x), Math.Abs(edge1.y - apex.y)), Math.Max(Math.Abs(edge2.x - apex.x), Math.Abs(edge2.y - apex.y)));
		if (steps <= 0)
		{
			return;
		}
		HDC__* hdc = GetHdc(pdc);
		tagPOINT* band = stackalloc tagPOINT[4];
		for (int i = 0; i < steps; i++)
		{
			double t0 = (double)i / steps;
			double t1 = (double)(i + 1) / steps;
			band[0].x = apex.x + (int)Math.Round((edge1.x - apex.x) * t0);
			band[0].y = apex.y + (int)Math.Round((edge1.y - apex.y) * t0);
			band[1].x = apex.x + (int)Math.Round((edge1.x - apex.x) * t1);
			band[1].y = apex.y + (int)Math.Round((edge1.y - apex.y) * t1);
			band[2].x = apex.x + (int)Math.Round((edge2.x - apex.x) * t1);
			band[2].y = apex.y + (int)Math.Round((edge2.y - apex.y) * t1);
			band[3].x = apex.x + (int)Math.Round((edge2.x - apex.x) * t0);
			band[3].y = apex.y + (int)Math.Round((edge2.y - apex.y) * t0);
			uint red = (uint)(r1 + (r2 - r1) * t0) & 255u;
			uint green = (uint)(g1 + (g2 - g1) * t0) & 255u;
			uint blue = (uint)(b1 + (b2 - b1) * t0) & 255u;
			HRGN__* region = CreatePolygonRgn(band, 4, 1);
			HBRUSH__* brush = CreateSolidBrush((blue << 8 | green) << 8 | red);
			FillRgn(hdc, region, brush);
			DeleteObject((void*)brush);
			DeleteObject((void*)region);
		}
	}

	private static tagPOINT Corner(int x, int y)
	{
		tagPOINT point;
		point.x = x;
		point.y = y;
		return point;
	}

	private static unsafe tagPOINT TopLeft(CRect* b) { return Corner(b->left, b->top); }
	private static unsafe tagPOINT TopRight(CRect* b) { return Corner(b->right, b->top); }
	private static unsafe tagPOINT BottomLeft(CRect* b) { return Corner(b->left, b->bottom); }
	private static unsafe tagPOINT BottomRight(CRect* b) { return Corner(b->right, b->bottom); }

	// Lower-left half, from the bottom-left corner to the falling diagonal.
	public static unsafe void TriangleGradientDown(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomLeft(Bounds), TopLeft(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-right half, from the top-right corner to the falling diagonal.
	public static unsafe void TriangleGradientUp(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopRight(Bounds), TopLeft(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Lower-right half, from the bottom-right corner to the rising diagonal.
	public static unsafe void TriangleGradientReverseDown(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomRight(Bounds), BottomLeft(Bounds), TopRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-left half, from the top-left corner to the rising diagonal.
	public static unsafe void TriangleGradientReverseUp(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopLeft(Bounds), BottomLeft(Bounds), TopRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Lower-right half, vertical bands from the bottom-left corner to the right edge.
	public static unsafe void TriangleGradientleftRight(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomLeft(Bounds), TopRight(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Lower-left half, horizontal bands from the top-left corner to the bottom edge.
	public static unsafe void TriangleGradientleftdownst(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopLeft(Bounds), BottomLeft(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Lower-left half, vertical bands from the bottom-right corner to the left edge.
	public static unsafe void TriangleGradientrightleft(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomRight(Bounds), TopLeft(Bounds), BottomLeft(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Lower-right half, horizontal bands from the top-right corner to the bottom edge.
	public static unsafe void TriangleGradientrightdownst(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopRight(Bounds), BottomLeft(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-left half, vertical bands from the top-right corner to the left edge.
	public static unsafe void TriangleGradientleftupst(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopRight(Bounds), TopLeft(Bounds), BottomLeft(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-left half, horizontal bands from the bottom-left corner to the top edge.
	public static unsafe void TriangleGradientleftrightlow(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomLeft(Bounds), TopLeft(Bounds), TopRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-right half, vertical bands from the top-left corner to the right edge.
	public static unsafe void TriangleGradientrightupst(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, TopLeft(Bounds), TopRight(Bounds), BottomRight(Bounds), r1, g1, b1, r2, g2, b2);
	}
	// Upper-right half, horizontal bands from the bottom-right corner to the top edge.
	public static unsafe void TriangleGradientrightleftlow(CDC* pdc, CRect* Bounds, double r1, double g1, double b1, double r2, double g2, double b2)
	{
		TriangleBands(pdc, BottomRight(Bounds), TopLeft(Bounds), TopRight(Bounds), r1, g1, b1, r2, g2, b2);
	}

	// ---- The gradient styles of FillGradient ----------------------------------------------
	// Variant 1 runs from colour 1 to colour 2, variant 2 from colour 2 to colour 1, variant 3
	// has colour 1 at both ends and colour 2 in the middle, variant 4 the reverse. The DLL handle
	// and bWin2k choose a system fill where IsValidPlatform allows one; this library draws every
	// style itself.

	private static double Red(uint cr) { return cr & 255u; }
	private static double Green(uint cr) { return (cr >> 8) & 255u; }
	private static double Blue(uint cr) { return (cr >> 16) & 255u; }

	private static uint Middle(uint cr1, uint cr2)
	{
		return ((uint)((Blue(cr1) + Blue(cr2)) / 2) << 8 | (uint)((Green(cr1) + Green(cr2)) / 2)) << 8 | (uint)((Red(cr1) + Red(cr2)) / 2);
	}

	// Runs one straight gradient over the whole of Bounds (variants 1 and 2) or over its two
	// halves towards and away from the middle (variants 3 and 4).
	private static unsafe void StraightGradient(CDC* pdc, CRect Bounds, short sVariant, uint cr1, uint cr2, bool bVertical)
	{
		uint crFrom = (sVariant == 1 || sVariant == 3) ? cr2 : cr1;
		uint crTo = (sVariant == 1 || sVariant == 3) ? cr1 : cr2;
		CRect first = Bounds;
		CRect second = Bounds;
		if (sVariant >= 2)
		{
			if (bVertical)
			{
				first.bottom = second.top = (Bounds.top + Bounds.bottom) / 2;
			}
			else
			{
				first.right = second.left = (Bounds.left + Bounds.right) / 2;
			}
		}
		Straight(pdc, &first, crFrom, crTo, bVertical);
		if (sVariant >= 2)
		{
			Straight(pdc, &second, crTo, crFrom, bVertical);
		}
	}

	private static unsafe void Straight(CDC* pdc, CRect* bounds, uint crFrom, uint crTo, bool bVertical)
	{
		if (bVertical)
		{
			VerticalGradient(pdc, bounds, Red(crFrom), Green(crFrom), Blue(crFrom), Red(crTo), Green(crTo), Blue(crTo));
		}
		else
		{
			HorizontalGradient(pdc, bounds, Red(crFrom), Green(crFrom), Blue(crFrom), Red(crTo), Green(crTo), Blue(crTo));
		}
	}

	private static unsafe void Triangle(CDC* pdc, CRect* bounds, uint crApex, uint crEdge, eGradientDirection direction)
	{
		DrawAppropriateTriangularGradient(pdc, bounds, Red(crApex), Green(crApex), Blue(crApex), Red(crEdge), Green(crEdge), Blue(crEdge), direction);
	}

	// Two triangles that meet on a diagonal: from corner A through the diagonal to corner B.
	private static unsafe void DiagonalGradient(CDC* pdc, CRect Bounds, short sVariant, uint cr1, uint cr2, eGradientDirection first, eGradientDirection second)
	{
		uint crMiddle = Middle(cr1, cr2);
		switch (sVariant)
		{
		case 1:
			Triangle(pdc, &Bounds, cr2, crMiddle, first);
			Triangle(pdc, &Bounds, cr1, crMiddle, second);
			break;
		case 2:
			Triangle(pdc, &Bounds, cr1, cr2, first);
			Triangle(pdc, &Bounds, cr1, cr2, second);
			break;
		case 3:
			Triangle(pdc, &Bounds, cr2, cr1, first);
			Triangle(pdc, &Bounds, cr2, cr1, second);
			break;
		default:
			Triangle(pdc, &Bounds, cr1, crMiddle, first);
			Triangle(pdc, &Bounds, cr2, crMiddle, second);
			break;
		}
	}

	public static unsafe void DrawHorizontalGradient(CDC* pdc, CRect Bounds, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k)
	{
		StraightGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, false);
	}

	public static unsafe void DrawVerticalGradient(CDC* pdc, CRect Bounds, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k)
	{
		StraightGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, true);
	}

	// From the top-left corner to the bottom-right one.
	public static unsafe void DrawDiagonalDownGradient(CDC* pdc, CRect Bounds, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k)
	{
		DiagonalGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftUp, eGradientDirection.asdGradientRightDown);
	}

	// From the bottom-left corner to the top-right one.
	public static unsafe void DrawDiagonalUpGradient(CDC* pdc, CRect Bounds, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k)
	{
		DiagonalGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftDown, eGradientDirection.asdGradientRightUp);
	}

	// Colour 1 in one corner spreading to colour 2 at the two far edges: the variant picks the
	// corner, top-left, top-right, bottom-left or bottom-right.
	public static unsafe void DrawFromCornerGradient(CDC* pdc, CRect Bounds, short sGradientStyleVariant, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k)
	{
		switch (sGradientStyleVariant)
		{
		case 1:
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftUpST);
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientRightDownST);
			break;
		case 2:
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftRight);
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientRightLow);
			break;
		case 3:
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientRightLeft);
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftLow);
			break;
		default:
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientRightUpST);
			Triangle(pdc, &Bounds, crGradientColor1, crGradientColor2, eGradientDirection.asdGradientLeftDownST);
			break;
		}
	}

	// The XP shading: colour 1 at the top falling to colour 2 at the bottom; pressed (MouseMode
	// 1) in the XP appearances (4 and 5) turns it over.
	public static unsafe void DrawXPStyle1Gradient(CDC* pdc, CRect Bounds, uint crGradientColor1, uint crGradientColor2, HINSTANCE__* hDll, int bWin2k, short MouseMode, short sAppearance)
	{
		bool bPressed = MouseMode == 1 && (sAppearance == 4 || sAppearance == 5);
		StraightGradient(pdc, Bounds, (short)(bPressed ? 1 : 0), crGradientColor1, crGradientColor2, true);
	}

	// The XP glossy look from one colour: white at the top to colour 1 in the middle, colour 1
	// below; pressed, or with its menu pressed, the shine moves to the bottom.
	public static unsafe void DrawXPStyle2Gradient(CDC* pdc, CRect Bounds, uint crGradientColor1, HINSTANCE__* hDll, int bWin2k, short MouseMode, short sAppearance, [MarshalAs(UnmanagedType.U1)] bool bMenuPressed)
	{
		bool bPressed = MouseMode == 1 || bMenuPressed;
		CRect shine = Bounds;
		CRect plain = Bounds;
		int middle = (Bounds.top + Bounds.bottom) / 2;
		if (bPressed)
		{
			plain.bottom = shine.top = middle;
			Straight(pdc, &shine, crGradientColor1, 16777215u, true);
		}
		else
		{
			shine.bottom = plain.top = middle;
			Straight(pdc, &shine, 16777215u, crGradientColor1, true);
		}
		PaintRect(pdc, plain.left, plain.top, plain.right - plain.left, plain.bottom - plain.top, crGradientColor1);
	}

	// ---- System settings ------------------------------------------------------------------

	private const uint HKEY_CURRENT_USER = 0x80000001u;
	private const uint KEY_QUERY_VALUE = 0x0001u;
	private const uint KEY_SET_VALUE = 0x0002u;

	/// <summary>
	/// The running system's XP colour scheme (0 Blue, 1 OliveGreen, 2 Silver), read from the
	/// theme manager's colour name; Blue where the system has none.
	/// </summary>
	public static int GetSystemXPColorScheme()
	{
		string strColorName = ReadRegistryString("Software\\Microsoft\\Windows\\CurrentVersion\\ThemeManager", "ColorName");
		if (strColorName == "HomeStead")
		{
			return 1;
		}
		if (strColorName == "Metallic")
		{
			return 2;
		}
		return 0;
	}

	private static unsafe string ReadRegistryString(string strKey, string strValue)
	{
		HKEY__* hKey;
		string result = null;
		fixed (char* pszKey = strKey, pszValue = strValue)
		{
			if (RegOpenKeyExW((HKEY__*)unchecked((int)HKEY_CURRENT_USER), (ushort*)pszKey, 0u, KEY_QUERY_VALUE, &hKey) != 0)
			{
				return null;
			}
			byte* data = stackalloc byte[520];
			uint type;
			uint cbData = 520u;
			if (RegQueryValueExW(hKey, (ushort*)pszValue, null, &type, data, &cbData) == 0 && type == 1u)
			{
				result = new string((char*)data, 0, (int)cbData / 2).TrimEnd('\0');
			}
			RegCloseKey(hKey);
		}
		return result;
	}

	// ---- The trial licence ----------------------------------------------------------------

	public const int TrialDays = 30;
	private const string LicenseKey = "Software\\Pelvatra\\PowerButtonDemo";
	private const string LicenseValue = "FirstUse";

	/// <summary>
	/// The trial: its first day is kept in the registry (days since 1 January 1970, as a DWORD)
	/// and written on the first use when bStartTrial is set. nDaysLeft receives the whole days
	/// left; true while there are any.
	/// </summary>
	public static unsafe bool CheckLicense(ref int nDaysLeft, bool bStartTrial)
	{
		long lToday = _time64(null) / 86400L;
		HKEY__* hKey;
		nDaysLeft = 0;
		fixed (char* pszKey = LicenseKey, pszValue = LicenseValue)
		{
			if (RegOpenKeyExW((HKEY__*)unchecked((int)HKEY_CURRENT_USER), (ushort*)pszKey, 0u, KEY_QUERY_VALUE | KEY_SET_VALUE, &hKey) != 0)
			{
				return false;
			}
			uint dwFirstDay;
			uint type;
			uint cbData = 4u;
			int nResult = RegQueryValueExW(hKey, (ushort*)pszValue, null, &type, (byte*)&dwFirstDay, &cbData);
			if (nResult != 0 || type != 4u || cbData != 4u)
			{
				if (!bStartTrial)
				{
					RegCloseKey(hKey);
					return false;
				}
				dwFirstDay = (uint)lToday;
				RegSetValueExW(hKey, (ushort*)pszValue, 0u, 4u, (byte*)&dwFirstDay, 4u);
			}
			RegCloseKey(hKey);
			nDaysLeft = TrialDaysLeft(dwFirstDay, lToday);
		}
		return nDaysLeft > 0;
	}

	/// <summary>
	/// Whole days left of a trial that began on day lFirstDay, seen on day lToday; a first day
	/// in the future counts as no days left.
	/// </summary>
	public static int TrialDaysLeft(long lFirstDay, long lToday)
	{
		long lElapsed = lToday - lFirstDay;
		if (lElapsed < 0 || lElapsed >= TrialDays)
		{
			return 0;
		}
		return (int)(TrialDays - lElapsed);
	}
}
