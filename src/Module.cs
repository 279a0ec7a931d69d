/*
 * Declares platform-invoke entry points into the Windows system libraries, the C and C++ runtimes
 * and the MFC library, then builds thin static helpers on top of them that work on raw pointers to
 * MFC and ATL objects. Most helpers never touch typed fields; they read handles at fixed byte
 * offsets: offset 4 of device contexts and GDI objects, offset 28 of windows, and for string
 * objects a header that sits 16 bytes before the character buffer the object points to. Gradient
 * routines step colour components across a rectangle and pass each one-pixel strip to PaintRect,
 * while FillGradient and DrawAppropriateTriangularGradient pick a drawing routine by style code.
 * The remaining helpers copy and compare strings, BSTRs and variants, convert date and time values
 * that carry a status field at offset 8, and DllMain records the module instance in g_hInstance on
 * process attach.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
	/// <summary>
	/// InterlockedExchange works on a 32-bit int target; InterlockedExchangePointer below routes
	/// pointer values through this entry point by casting them to int.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedExchange([In][Out] int* Target, [In] int Value);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetACP();

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetLocaleInfoA([In] uint Locale, [In] uint LCType, [Out] sbyte* lpLCData, [In] int cchData);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetThreadLocale();

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetVersionExW([In][Out] _OSVERSIONINFOW* lpVersionInformation);

	/// <summary>
	/// AfxThrowOleException and AfxThrowMemoryException are the two exits used by ThrowHResult,
	/// which chooses between them by HRESULT value.
	/// </summary>
	[DllImport("mfc80u.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException([In] int sc);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SizeofResource([In] HINSTANCE__* hModule, [In] HRSRC__* hResInfo);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LockResource([In] void* hResData);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LoadResource([In] HINSTANCE__* hModule, [In] HRSRC__* hResInfo);

	/// <summary>
	/// GetStringResourceImage calls FindResourceW with integer values cast to pointers for both the
	/// name and the type, rather than with string pointers.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRSRC__* FindResourceW([In] HINSTANCE__* hModule, [In] ushort* lpName, [In] ushort* lpType);

	/// <summary>
	/// AddRef uses InterlockedIncrement on the reference count at offset 12 of a string data
	/// header, so concurrent holders can update the count without a lock.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedIncrement([In][Out] int* lpAddend);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedDecrement([In][Out] int* lpAddend);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcscmp([In] ushort* _String1, [In] ushort* _String2);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MultiByteToWideChar([In] uint CodePage, [In] uint dwFlags, [In] sbyte* lpMultiByteStr, [In] int cbMultiByte, [Out] ushort* lpWideCharStr, [In] int cchWideChar);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wt([In] CGdiObject* __s_this);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBITMAP__* CreateBitmap([In][MarshalAs(UnmanagedType.I4)] int nWidth, [In][MarshalAs(UnmanagedType.I4)] int nHeight, [In] uint nPlanes, [In] uint nBitCount, [In] void* lpBits);

	/// <summary>
	/// GdiObjectAttach binds a freshly created raw GDI handle to the wrapper object passed as
	/// CGdiObject*; the bitmap, brush, pen and region creation helpers below all return its result.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GdiObjectAttach([In] CGdiObject* __s_this, [In] void* h);

	/// <summary>
	/// PrepareWriteInternal calls Fork when the string data is shared, that is when the count at
	/// offset 12 of the header is above 1.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void Fork([In][Out] ATL.CSimpleStringT* __s_this, [In] int nLength);

	/// <summary>
	/// PrepareWriteInternal calls Reallocate for an unshared buffer, once it has computed the grown
	/// length.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void Reallocate([In][Out] ATL.CSimpleStringT* __s_this, [In] int nLength);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int LoadString([In][Out] ATL.CStringT* __s_this, [In] HINSTANCE__* hInstance, [In] uint nID);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.ATLSTRINGRESOURCEIMAGE* AtlGetStringResourceImage([In] HINSTANCE__* hInstance, [In] HRSRC__* hResource, [In] uint id);

	/// <summary>
	/// This three-argument SetString takes an explicit length; the assign helpers below measure the
	/// source with wcslen first and pass 0 for a null source.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SetString([In][Out] ATL.CSimpleStringT* __s_this, [In] ushort* pszSrc, [In] int nLength);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void StringDestructor([In] ATL.CStringT* __s_this);

	/// <summary>
	/// CloneData takes a data header pointer, 16 bytes before the characters. The copy-construct
	/// helpers add 16 to its result to get back a character pointer.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.CStringData* CloneData([In] ATL.CStringData* pData);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SimpleStringAppendChar([In][Out] ATL.CSimpleStringT* __s_this, [In] ushort ch);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.CSimpleStringT* ConstructSimpleString([In][Out] ATL.CSimpleStringT* __s_this, [In] ushort* pchSrc, [In] int nLength, [In] ATL.IAtlStringMgr* pStringMgr);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBITMAP__* CreateCompatibleBitmap([In] HDC__* hdc, [In][MarshalAs(UnmanagedType.I4)] int nWidth, [In][MarshalAs(UnmanagedType.I4)] int nHeight);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRGN__* CreatePolygonRgn([In] tagPOINT* lppt, [In][MarshalAs(UnmanagedType.I4)] int cPoints, [In][MarshalAs(UnmanagedType.I4)] int fnPolyFillMode);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* CreateCompatibleDC([In] HDC__* hdc);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DcAttach([In] CDC* __s_this, [In] HDC__* hDC);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetDeviceCaps([In] HDC__* hdc, [In][MarshalAs(UnmanagedType.I4)] int nIndex);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CGdiObject* DcSelectGdiObject([In] HDC__* __s_this, [In] void* h);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint RealizePalette([In] HDC__* hdc);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FillRgn([In] HDC__* hdc, [In] HRGN__* hrgn, [In] HBRUSH__* hbr);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PatBlt([In] HDC__* hdc, [In][MarshalAs(UnmanagedType.I4)] int nXLeft, [In][MarshalAs(UnmanagedType.I4)] int nYLeft, [In][MarshalAs(UnmanagedType.I4)] int nWidth, [In][MarshalAs(UnmanagedType.I4)] int nHeight, [In] uint dwRop);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int BitBlt([In] HDC__* hdcDest, [In][MarshalAs(UnmanagedType.I4)] int nXDest, [In][MarshalAs(UnmanagedType.I4)] int nYDest, [In][MarshalAs(UnmanagedType.I4)] int nWidth, [In][MarshalAs(UnmanagedType.I4)] int nHeight, [In] HDC__* hdcSrc, [In][MarshalAs(UnmanagedType.I4)] int nXSrc, [In][MarshalAs(UnmanagedType.I4)] int nYSrc, [In] uint dwRop);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int StretchBlt([In] HDC__* hdcDest, [In][MarshalAs(UnmanagedType.I4)] int nXOriginDest, [In][MarshalAs(UnmanagedType.I4)] int nYOriginDest, [In][MarshalAs(UnmanagedType.I4)] int nWidthDest, [In][MarshalAs(UnmanagedType.I4)] int nHeightDest, [In] HDC__* hdcSrc, [In][MarshalAs(UnmanagedType.I4)] int nXOriginSrc, [In][MarshalAs(UnmanagedType.I4)] int nYOriginSrc, [In][MarshalAs(UnmanagedType.I4)] int nWidthSrc, [In][MarshalAs(UnmanagedType.I4)] int nHeightSrc, [In] uint dwRop);

	/// <summary>
	/// wcslen returns an unsigned count that the string helpers cast to int before passing it on.
	/// </summary>
	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint wcslen([In] ushort* _Str);

	/// <summary>
	/// AfxFindStringResourceHandle is the lookup used by LoadFromResourceId and the two-argument
	/// LoadString; a null result makes both skip loading.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle([In] uint nID);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	/// <summary>
	/// CopyChars uses memmove, so its source and destination ranges may overlap.
	/// </summary>
	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memmove([In][Out] void* _Dst, [In] void* _Src, [In] uint _Size);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeleteObject([In] void* hObject);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CBrush* ConstructBrush([In][Out] CBrush* __s_this, [In] uint crColor);

	/// <summary>
	/// Two DcSelectObject entry points share one name and differ only in the pointer type they
	/// take: this one takes a brush, and the one further down takes a pen.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CBrush* DcSelectObject([In][Out] CDC* __s_this, [In] CBrush* pNewBrush);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeleteDC([In] HDC__* hdc);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetSysColor([In][MarshalAs(UnmanagedType.I4)] int nIndex);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBRUSH__* CreateSolidBrush([In] uint crColor);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBRUSH__* GetSysColorBrush([In][MarshalAs(UnmanagedType.I4)] int nIndex);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FillRect([In] HDC__* hDC, [In] tagRECT* lpRect, [In] HBRUSH__* hBrush);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* SelectObject([In] HDC__* hdc, [In] void* hgdiobj);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBITMAP__* CreateDIBSection([In] HDC__* hdc, [In] tagBITMAPINFO* pbmi, [In] uint iUsage, [Out] void** ppvBits, [In] void* hSection, [In] uint dwOffset);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void wx([In] CDC* __s_this);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* wy([In] CDC* __s_this);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint DcSetBkColor([In] CDC* __s_this, [In] uint setBkColor);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint DcSetTextColor([In] CDC* __s_this, [In] uint setTextColor);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HPALETTE__* SelectPalette([In] HDC__* hdc, [In] HPALETTE__* hPal, [In][MarshalAs(UnmanagedType.I4)] int bForceBkgd);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CDC* xb([In] CDC* __s_this);

	[DllImport("msvcp80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete([In] void* _P);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void xc([In][Out] void* __s_this);

	[DllImport("advapi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegQueryValueExW([In] HKEY__* hKey, [In] ushort* lpValueName, [In] uint* lpReserved, [Out] uint* lpType, [Out] byte* lpData, [In][Out] uint* lpcbData);

	[DllImport("advapi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegCloseKey([In] HKEY__* hKey);

	[DllImport("advapi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegOpenKeyExW([In] HKEY__* hKey, [In] ushort* lpSubKey, [In] uint ulOptions, [In] uint samDesired, [Out] HKEY__** phkResult);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InflateRect([In][Out] tagRECT* lprc, [In] int dx, [In] int dy);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RoundRect([In] HDC__* hdc, [In] int nLeftRect, [In] int nTopRect, [In] int nRightRect, [In] int nBottomRect, [In] int nWidthEllipse, [In] int nHeightEllipse);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int uw([In] CDC* __s_this, [In][MarshalAs(UnmanagedType.I4)] int x, [In][MarshalAs(UnmanagedType.I4)] int y);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPoint* ux([In] CDC* __s_this, [Out] CPoint* dwReturn, [In] int x, [In] int y);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPen* DcSelectObject([In][Out] CDC* __s_this, [In] CPen* pNewPen);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPen* ConstructPen([In][Out] CPen* __s_this, [In][MarshalAs(UnmanagedType.I4)] int nPenStyle, [In][MarshalAs(UnmanagedType.I4)] int nWidth, [In] uint crColor);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SetPixel([In] HDC__* hdc, [In] int x, [In] int y, [In] uint crColor);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideCharToMultiByte([In] uint CodePage, [In] uint dwFlags, [In] ushort* lpWideCharStr, [In] int cchWideChar, [Out] sbyte* lpMultiByteStr, [In] int cbMultiByte, [In] sbyte* lpDefaultChar, [Out] int* lpUsedDefaultChar);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* wcschr([In] ushort* _Str, [In] ushort _Ch);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxTryCleanup();

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CopyRect([Out] tagRECT* lprcDst, [In] tagRECT* lprcSrc);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PtInRect([In] tagRECT* lprc, [In] tagPOINT pt);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetRect([Out] tagRECT* lprc, [In][MarshalAs(UnmanagedType.I4)] int xLeft, [In][MarshalAs(UnmanagedType.I4)] int yTop, [In][MarshalAs(UnmanagedType.I4)] int xRight, [In][MarshalAs(UnmanagedType.I4)] int yBottom);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* CreateDCW([In] ushort* pwszDriver, [In] ushort* pwszDevice, [In] ushort* pwszOutput, [In] _devicemodeW* pDevMode);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new([In] uint _Size);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* lstrcpyW([In][Out] ushort* lpString1, [In] ushort* lpString2);

	[DllImport("advapi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegQueryValueW(HKEY__* hKey, [In] ushort* pSubKey, [Out] ushort* lpValue, [In][Out] int* lpcbValue);

	/// <summary>
	/// AfxGetModuleState returns the structure that AfxGetApp reads at offset 4 and that
	/// AfxGetResourceHandle and AppLoadCursor read at offset 12.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	/// <summary>
	/// GdiObjectFromHandle turns a raw GDI handle into a wrapper pointer; FontFromHandle,
	/// PenFromHandle and BrushFromHandle only cast its result.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CGdiObject* GdiObjectFromHandle([In][Out] void* ph);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HPEN__* CreatePen([In][MarshalAs(UnmanagedType.I4)] int nPenStyle, [In][MarshalAs(UnmanagedType.I4)] int nWidth, [In] uint crColor);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBRUSH__* CreatePatternBrush([In] HBITMAP__* hbmp);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRGN__* CreateRectRgn([In][MarshalAs(UnmanagedType.I4)] int nLeftRect, [In][MarshalAs(UnmanagedType.I4)] int nTopRect, [In][MarshalAs(UnmanagedType.I4)] int nRightRect, [In][MarshalAs(UnmanagedType.I4)] int nBottomRect);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRGN__* CreateRoundRectRgn([In][MarshalAs(UnmanagedType.I4)] int x1, [In][MarshalAs(UnmanagedType.I4)] int y1, [In][MarshalAs(UnmanagedType.I4)] int x2, [In][MarshalAs(UnmanagedType.I4)] int y2, [In][MarshalAs(UnmanagedType.I4)] int x3, [In][MarshalAs(UnmanagedType.I4)] int y3);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CombineRgn([In] HRGN__* hrgnDst, [In] HRGN__* hrgnSrc1, [In] HRGN__* hrgnSrc2, [In] int fnCombineMode);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetBkColor([In] HDC__* hdc);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetROP2([In] HDC__* hdc);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FrameRect([In] HDC__* hdc, [In] tagRECT* lprc, [In] HBRUSH__* hbr);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InvertRect([In] HDC__* hdc, [In] tagRECT* lprc);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int Rectangle([In] HDC__* hdc, [In][MarshalAs(UnmanagedType.I4)] int nLeftRect, [In][MarshalAs(UnmanagedType.I4)] int nTopRect, [In][MarshalAs(UnmanagedType.I4)] int nRightRect, [In][MarshalAs(UnmanagedType.I4)] int nBottomRect);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetTextMetricsW([In] HDC__* hdc, [Out] tagTEXTMETRICW* lptm);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ReleaseDC([In] HWND__* hWnd, [In] HDC__* hDC);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HICON__* CreateIconIndirect([In] _ICONINFO* piconinfo);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetPixel([In] HDC__* hdc, [In] int x, [In] int y);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetObjectW([In] void* hgdiobj, [In] int cbBuffer, [Out] void* lpvObject);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* GetDC([In] HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetIconInfo([In] HICON__* hIcon, [Out] _ICONINFO* piconinfo);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GlobalUnlock([In] void* hMem);

	[DllImport("winmm.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PlaySoundW([In] ushort* pszSound, [In] HINSTANCE__* hmod, [In] uint fdwSound);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GlobalLock([In] void* hMem);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SendMessageW([In] HWND__* hWnd, [In] uint Msg, [In] uint wParam, [In][MarshalAs(UnmanagedType.I4)] int lParam);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetWindowRgn([In] HWND__* hWnd, [In] HRGN__* hRgn, [In] int bRedraw);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetWindowRect([In] HWND__* hWnd, [Out] tagRECT* lpRect);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetClientRect([In] HWND__* hWnd, [Out] tagRECT* lpRect);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ScreenToClient([In] HWND__* hWnd, [In][Out] tagPOINT* lpPoint);

	/// <summary>
	/// DcFromHandle wraps the raw DC that WndGetDC obtains from GetDC.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CDC* DcFromHandle([In] HDC__* hDC);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RedrawWindow([In] HWND__* hWnd, [In] tagRECT* lprcUpdate, [In] HRGN__* hrgnUpdate, [In] uint flags);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int KillTimer([In] HWND__* hWnd, [In] uint uIDEvent);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SetTimer([In] HWND__* hWnd, [In] uint nIDEvent, [In] uint uElapse, [In] void* lpTimerFunc);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* SetCapture([In] HWND__* hWnd);

	/// <summary>
	/// WndFromHandle converts the window handles returned by SetCapture and GetParent into wrapper
	/// pointers for WndSetCapture and WndGetParent.
	/// </summary>
	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=false, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* WndFromHandle([In] HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetParent([In] HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBITMAP__* LoadBitmapW([In] HINSTANCE__* hInstance, [In] ushort* lpBitmapName);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void xg([In] CClientDC* __s_this);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CClientDC* ConstructClientDC([In][Out] CClientDC* __s_this, [In] CWnd* pWnd);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void tx([In] CWnd* __s_this, [In][Out] tagRECT* lpRect);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int xi([In] CDC* __s_this);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetWindowPos([In] HWND__* hWnd, [In] HWND__* hWndInsertAfter, [In] int X, [In] int Y, [In] int cx, [In] int cy, [In] uint uFlags);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint xj([In] CWnd* __s_this);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetWindowLongW([In] HWND__* hWnd, [In] int nIndex, [In] int dwNewLong);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HICON__* LoadCursorW([In] HINSTANCE__* hInstance, [In] ushort* lpCursorName);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetCursorPos([Out] tagPOINT* lpPoint);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GetStockObject([In] int fnObject);

	[DllImport("gdi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HFONT__* CreateFontIndirectW([In] tagLOGFONTW* lplf);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DcRestoreDC([In] CDC* __s_this, [In] int nSavedDC);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint WinExec([In] sbyte* lpCmdLine, [In] uint uCmdShow);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenW([In] ushort* lpString);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* wcsstr([In] ushort* _Str, [In] ushort* _SubStr);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* lstrcatW([In][Out] ushort* lpString1, [In] ushort* lpString2);

	[DllImport("shell32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* ShellExecuteW([In] HWND__* hwnd, [In] ushort* lpOperation, [In] ushort* lpFile, [In] ushort* lpParameters, [In] ushort* lpDirectory, [In][MarshalAs(UnmanagedType.I4)] int nShowCmd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ScrollWindow([In] HWND__* hWnd, [In] int XAmount, [In] int YAmount, [In] tagRECT* lpRect, [In] tagRECT* lpClipRect);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ValidateRect([In] HWND__* hWnd, [In] tagRECT* lpRect);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetFocus();

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject([In] void* pStorage, [In] int bRethrow);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject([In] void* pExceptionPointers, [In] void* pStorage);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow([In] void* pExceptionPointers);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter([In] void* pExceptionPointers, [In] void* pType, [In] int adjectives, [In] void* pBuildObj);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AfxMessageBox([In] ushort* lpszText, [In] uint nType, [In] uint nIDHelp);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* WindowFromDC([In] HDC__* hDC);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DcSelectClipRgn([In] CDC* __s_this, [In] CRgn* pRgn, [In] int nMode);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int TrackPopupMenu([In] HMENU__* hMenu, [In] uint uFlags, [In] int x, [In] int y, [In] int nReserved, [In] HWND__* hWnd, [In] tagRECT* prcRect);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetSystemMetrics([In] int nIndex);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int IsWindowVisible([In] HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int IsWindowEnabled([In] HWND__* hWnd);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UnhookWindowsHookEx([In] HHOOK__* hhk);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FreeLibrary([In] HINSTANCE__* hLibModule);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GlobalFree([In] void* hMem);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int xm([In] CDC* __s_this, [In] int nMode);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MessageBoxW([In] HWND__* hWnd, [In] ushort* lpText, [In] ushort* lpCaption, [In] uint uType);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void xn([In] CFile* __s_this);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GlobalAlloc([In] uint uFlags, [In] uint dwBytes);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CFile* ConstructFile([In][Out] CFile* __s_this, [In] ushort* lpszFileName, [In] uint nOpenFlags);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_EXCEPTION_LINK* xp([In][Out] AFX_EXCEPTION_LINK* __s_this);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HICON__* SetCursor([In] HICON__* hCursor);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _wtoi([In] ushort* _Str);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* xq([In] CWnd* __s_this);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReleaseCapture();

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetCapture();

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndShowWindow([In] CWnd* __s_this, [In] int nCmdShow);

	[DllImport("mfc80u.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndSetWindowPos([In] CWnd* __s_this, [In] CWnd* pWndInsertAfter, [In] int x, [In] int y, [In] int cx, [In] int cy, [In] uint nFlags);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EnableWindow([In] HWND__* hWnd, [In] int bEnable);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern short GetKeyState([In] int nVirtKey);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CallNextHookEx([In] HHOOK__* hhk, [In] int nCode, [In] uint wParam, [In] int lParam);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern short GetAsyncKeyState([In] int vKey);

	[DllImport("user32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* FindWindowW([In] ushort* lpClassName, [In] ushort* lpWindowName);

	[DllImport("kernel32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* LoadLibraryW([In] ushort* lpLibFileName);

	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SysStringByteLen([In] ushort* bstr);

	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* SysAllocStringByteLen([In] sbyte* psz, [In] uint len);

	/// <summary>
	/// CopyVariant, VariantCopyFrom and VariantCopyChecked all call VariantCopy. They differ only
	/// in how they prepare the destination and how they react to a negative HRESULT.
	/// </summary>
	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantCopy([In][Out] tagVARIANT* pvargDest, [In] tagVARIANT* pvargSrc);

	/// <summary>
	/// _localtime64 reads a 64-bit time value and returns a pointer to a broken-down time, which
	/// GetTimeAsSystemTime copies field by field.
	/// </summary>
	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe tm* _localtime64([In] long* time);

	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantTimeToSystemTime(double vtime, [Out] _SYSTEMTIME* lpSystemTime);

	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SystemTimeToVariantTime([In] _SYSTEMTIME* lpSystemTime, [Out] double* pvtime);

	/// <summary>
	/// SubtractDates and DoubleFromDate use ceil to split negative date values into whole and
	/// fractional parts.
	/// </summary>
	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double ceil([In] double _X);

	[DllImport("msvcr80.dll", CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long _time64([Out] long* _Time);

	[DllImport("advapi32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegSetValueExW(
		[In] HKEY__* hKey, 
		[In] ushort* lpValueName, 
		[In] uint Reserved, 
		[In] uint dwType, 
		[In] byte* lpData, 
		[In] uint cbData);

	[DllImport("oleaut32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true, PreserveSig=true, SetLastError=false)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int xt([In][Out] void* pvarg, [In] uint LCTypeKind, [In] void* piData);

	/// <summary>
	/// Dispatches to one of twelve triangular gradient routines by direction, passing the DC, the
	/// bounds and both colour triples through unchanged. A direction not listed in the switch draws
	/// nothing and leaves the DC as it was.
	/// </summary>
	public static unsafe void DrawAppropriateTriangularGradient([In] CDC* pdc, [In] CRect* Bounds, [In] double r1, [In] double g1, [In] double b1, [In] double r2, [In] double g2, [In] double b2, [In] eGradientDirection sDrawDirection)
	{
		switch (sDrawDirection)
		{
		case eGradientDirection.asdGradientLeftDown:
			TriangleGradientDown(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientRightUp:
			TriangleGradientUp(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientRightDown:
			TriangleGradientReverseDown(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientLeftUp:
			TriangleGradientReverseUp(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientLeftRight:
			TriangleGradientleftRight(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientLeftDownST:
			TriangleGradientleftdownst(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientRightLeft:
			TriangleGradientrightleft(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientRightDownST:
			TriangleGradientrightdownst(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientLeftUpST:
			TriangleGradientleftupst(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		// The case names and the target names do not mirror each other: RightLow goes to
		// TriangleGradientleftrightlow, and LeftLow, below, goes to TriangleGradientrightleftlow.
		case eGradientDirection.asdGradientRightLow:
			TriangleGradientleftrightlow(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientRightUpST:
			TriangleGradientrightupst(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		case eGradientDirection.asdGradientLeftLow:
			TriangleGradientrightleftlow(pdc, Bounds, r1, g1, b1, r2, g2, b2);
			break;
		}
	}
	/// <summary>
	/// Draws a left-to-right gradient one pixel column at a time. The first column gets the start
	/// colour and each later column adds a fixed step per component, so the end colour itself is
	/// never painted.
	/// </summary>
	public static unsafe void HorizontalGradient([In] CDC* pdc, [In] CRect* rcBounds, [In] double r1, [In] double g1, [In] double b1, [In] double r2, [In] double g2, [In] double b2)
	{
		int left = *(int*)rcBounds;
		// The rectangle is read as four ints at offsets 0, 4, 8 and 12, taken as left, top, right
		// and bottom, so the width is right minus left.
		int width = *(int*)((byte*)rcBounds + 8) - left;
		double red = r1;
		double green = g1;
		double blue = b1;
		double steps = width;
		// Each step is the whole colour distance divided by the number of columns. For r1 0, r2
		// 255 and a width of 5 the step is 51, and the columns get red 0, 51, 102, 153 and 204.
		double redStep = (r2 - r1) / steps;
		double greenStep = (g2 - g1) / steps;
		double blueStep = (b2 - b1) / steps;
		int x = left;
		// A width of zero or less skips the loop, so the step computed from a division by zero is
		// never used.
		if (x < left + width)
		{
			int* bottom = (int*)((byte*)rcBounds + 12);
			int* top = (int*)((byte*)rcBounds + 4);
			do
			{
				// The top and the bottom are re-read through their pointers for every column, so
				// each column's height follows the rectangle as it is stored at that moment.
				int y = *top;
				// The colour is packed with red in the low byte, green in the next and blue in the
				// third, after truncating each double and keeping only its low 8 bits. Red 255,
				// green 128 and blue 0 give 33023; a component that has drifted to 256 wraps to 0.
				PaintRect(pdc, x, y, 1, *bottom - y, (((uint)blue & 255u) << 8 | (uint)green & 255u) << 8 | (uint)red & 255u);
				red = redStep + red;
				green = greenStep + green;
				blue = blueStep + blue;
				// The loop end is recomputed from the left edge in memory plus the width fixed at
				// entry, so an unchanged rectangle gets exactly width columns.
				x++;
			}
			while (x < *(int*)rcBounds + width);
		}
	}
	/// <summary>
	/// Draws a top-to-bottom gradient one pixel row at a time. It steps and packs colours the same
	/// way as HorizontalGradient, but uses the height as the step count.
	/// </summary>
	public static unsafe void VerticalGradient([In] CDC* pdc, [In] CRect* rcBounds, [In] double r1, [In] double g1, [In] double b1, [In] double r2, [In] double g2, [In] double b2)
	{
		int top = *(int*)((byte*)rcBounds + 4);
		int height = *(int*)((byte*)rcBounds + 12) - top;
		double red = r1;
		double green = g1;
		double blue = b1;
		double steps = height;
		double redStep = (r2 - r1) / steps;
		double greenStep = (g2 - g1) / steps;
		double blueStep = (b2 - b1) / steps;
		int y = top;
		// A height of zero or less skips the loop. A height of 4 from r1 0 to r2 200 paints rows
		// with red 0, 50, 100 and 150.
		if (y < *(int*)((byte*)rcBounds + 4) + height)
		{
			int* right = (int*)((byte*)rcBounds + 8);
			do
			{
				// Left and right are re-read for each row, so every row spans the full current
				// width of the rectangle.
				int left = *(int*)rcBounds;
				PaintRect(pdc, left, y, *right - left, 1, (((uint)blue & 255u) << 8 | (uint)green & 255u) << 8 | (uint)red & 255u);
				red = redStep + red;
				green = greenStep + green;
				blue = blueStep + blue;
				y++;
			}
			while (y < *(int*)((byte*)rcBounds + 4) + height);
		}
	}
	/// <summary>
	/// Returns 1 only when bWin2k is nonzero and hDll is not null, and 0 in every other case. The
	/// handle is only tested against null and is never used.
	/// </summary>
	public static unsafe int IsValidPlatform([In] HINSTANCE__* hDll, [In] int bWin2k)
	{
		int num;
		if (bWin2k != 0)
		{
			num = ((hDll != null) ? 1 : 0);
		}
		else
		{
			num = 0;
		}
		return num;
	}
	/// <summary>
	/// Picks a border colour value from a fixed table by scheme index 0, 1 or 2 and by the disabled
	/// flag. Any other scheme returns 0, whatever the flag.
	/// </summary>
	public static uint GetXPBorderColor([In][MarshalAs(UnmanagedType.U1)] bool bDisabled, [In] int csCurrentScheme)
	{
		uint result = 0u;
		switch (csCurrentScheme)
		{
		case 0:
		{
			int color;
			if (!bDisabled)
			{
				color = 7617536;
			}
			else
			{
				color = 12240841;
			}
			result = (uint)color;
			break;
		}
		case 1:
		{
			int color;
			if (!bDisabled)
			{
				color = 418359;
			}
			else
			{
				color = 12109002;
			}
			result = (uint)color;
			break;
		}
		case 2:
		{
			int color;
			if (!bDisabled)
			{
				// Schemes 0 and 2 share the same enabled value; only their disabled values differ.
				color = 7617536;
			}
			else
			{
				color = 12567492;
			}
			result = (uint)color;
			break;
		}
		}
		return result;
	}
	/// <summary>
	/// Returns the same values as the two-argument overload with bDisabled false, and 0 for any
	/// scheme outside 0 to 2.
	/// </summary>
	public static uint GetXPBorderColor([In] int csCurrentScheme)
	{
		uint result = 0u;
		switch (csCurrentScheme)
		{
		case 0:
			result = 7617536u;
			break;
		case 1:
			result = 418359u;
			break;
		case 2:
			result = 7617536u;
			break;
		}
		return result;
	}
	/// <summary>
	/// The DC argument is not read. The height comes from the image's Size and is narrowed to
	/// short, so only the low 16 bits of a larger height survive; GetImageWidth below does the same
	/// for the width.
	/// </summary>
	public static unsafe short GetImageHeight([In] CDC* pcdc, [In] System.Drawing.Image cpichImage)
	{
		System.Drawing.Size size = cpichImage.Size;
		return (short)size.Height;
	}
	public static unsafe short GetImageWidth([In] CDC* pcdc, [In] System.Drawing.Image cpichImage)
	{
		System.Drawing.Size size = cpichImage.Size;
		return (short)size.Width;
	}
	/// <summary>
	/// Both objects are read through their first field, the character buffer, and compared with
	/// wcscmp, so equality is by character content, not by object identity.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool StringEquals([In] ATL.CStringT* str1, [In] ATL.CStringT* str2)
	{
		return wcscmp(*(ushort**)str1, *(ushort**)str2) == 0;
	}
	/// <summary>
	/// Returns the raw wcscmp result: negative, zero or positive depending on how the string's
	/// buffer orders against psz.
	/// </summary>
	public static unsafe int StringCompare([In] ATL.CStringT* b, [In] ushort* psz)
	{
		return wcscmp(*(ushort**)b, psz);
	}
	/// <summary>
	/// A string object's first field is its character pointer. This returns that pointer without
	/// copying, so the result stays valid only while the string keeps that buffer; ToPointer below
	/// is identical.
	/// </summary>
	public static unsafe ushort* GetString([In] ATL.CSimpleStringT* b)
	{
		return *(ushort**)b;
	}
	public static unsafe int CompareStrings([In] ushort* pszA, [In] ushort* pszB)
	{
		return wcscmp(pszA, pszB);
	}
	/// <summary>
	/// The data header sits 16 bytes before the characters. Other helpers here read its fields at
	/// offset 4 (the length PrepareWriteInternal keeps as a minimum), offset 8 (the allocated
	/// length) and offset 12 (the reference count: below 0 is locked, above 1 is shared).
	/// </summary>
	public static unsafe ATL.CStringData* GetData([In] ATL.CSimpleStringT* b)
	{
		return (ATL.CStringData*)(*(byte**)b - 16);
	}
	public static unsafe ushort* ToPointer([In] ATL.CSimpleStringT* b)
	{
		return *(ushort**)b;
	}
	/// <summary>
	/// Always returns 3; no input changes the result.
	/// </summary>
	public static uint GetLevel()
	{
		return 3u;
	}
	/// <summary>
	/// The pointer slot and the new value pass through the 32-bit InterlockedExchange as ints, and
	/// the previous int value comes back cast to a pointer.
	/// </summary>
	public static unsafe void* InterlockedExchangePointer([In][Out] void** pp, [In] void* pNew)
	{
		return (void*)InterlockedExchange((int*)pp, (int)pNew);
	}
	/// <summary>
	/// Returns a writable buffer of at least nMinBufferLength characters. PrepareWriteInternal is
	/// called first when the data is shared or too small; otherwise the current buffer is returned
	/// as it is.
	/// </summary>
	public static unsafe ushort* GetBuffer([In] ATL.CSimpleStringT* b, [In] int nMinBufferLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(byte**)b - 16);
		// OR-ing two ints gives a negative result if either is negative, so one test covers both
		// cases. A reference count of 2 makes the left side -1 and forces the call. Count 1 with
		// 10 allocated and 20 requested gives 0 | -10, also negative. Count 1 with 100 allocated
		// and 5 requested gives 0 | 95 and skips the call. A locked count below 0 makes the left
		// side positive, so it never forces a fork.
		if ((1 - *(int*)((byte*)data + 12) | *(int*)((byte*)data + 8) - nMinBufferLength) < 0)
		{
			PrepareWriteInternal(b, nMinBufferLength);
		}
		return *(ushort**)b;
	}
	/// <summary>
	/// Uses the same test as GetBuffer, with nLength as the requested size. The pointer is re-read
	/// from b after the call, so any new buffer that PrepareWriteInternal set is what gets
	/// returned.
	/// </summary>
	public static unsafe ushort* PrepareWrite([In] ATL.CSimpleStringT* b, [In] int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(byte**)b - 16);
		if ((1 - *(int*)((byte*)data + 12) | *(int*)((byte*)data + 8) - nLength) < 0)
		{
			PrepareWriteInternal(b, nLength);
		}
		return *(ushort**)b;
	}
	/// <summary>
	/// Makes the string's buffer private and large enough. The requested length is first raised to
	/// the length at offset 4; then a shared buffer goes to Fork, and an unshared, too-small buffer
	/// goes to Reallocate with a grown length.
	/// </summary>
	public static unsafe void PrepareWriteInternal([In] ATL.CSimpleStringT* b, [In] int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(byte**)b - 16);
		int dataLength = *(int*)((byte*)data + 4);
		// Raising nLength keeps the existing characters: a request for 5 on a string of length 12
		// goes ahead with 12.
		if (dataLength > nLength)
		{
			nLength = dataLength;
		}
		// A shared buffer is handed to Fork with the adjusted length instead of being grown in
		// place.
		if (*(int*)((byte*)data + 12) > 1)
		{
			Fork(b, nLength);
		}
		else
		{
			// A buffer that is unshared and already large enough is left alone, so this method can
			// return without making any call.
			int allocLength = *(int*)((byte*)data + 8);
			if (allocLength < nLength)
			{
				int newLength = allocLength;
				// Growth doubles small buffers and adds a fixed 1024 to large ones. An allocation
				// of 100 with a need of 150 grows to 200; an allocation of 2000 with a need of
				// 2100 grows to 3024.
				if (newLength > 1024)
				{
					newLength += 1024;
				}
				else
				{
					newLength <<= 1;
				}
				// The grown size is raised to the need when the growth step falls short: an
				// allocation of 10 with a need of 50 doubles to 20 and then becomes 50. An
				// allocation of 0 doubles to 0 and always takes this path.
				if (newLength < nLength)
				{
					newLength = nLength;
				}
				Reallocate(b, newLength);
			}
		}
	}
	/// <summary>
	/// Shared means more than one holder; a count of 1, or a negative locked count, is not shared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool IsShared([In] ATL.CStringData* b)
	{
		return *(int*)((byte*)b + 12) > 1;
	}
	/// <summary>
	/// Passes the one HRESULT that ThrowHResult maps to AfxThrowMemoryException, so the call ends
	/// in MFC's memory exception rather than an OLE exception.
	/// </summary>
	public static void ThrowOutOfMemory()
	{
		ThrowHResult(-2147024882);
	}
	/// <summary>
	/// Maps an HRESULT to an MFC exception. MFC's throw functions do not return, so the OLE call is
	/// reached only for codes other than the out-of-memory one tested here.
	/// </summary>
	public static void ThrowHResult([In] int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}
	public static unsafe void* GetDataPointer([In] ATL.CStringData* b)
	{
		return (void*)((byte*)b + 16);
	}
	/// <summary>
	/// Points b at the character area of pData, 16 bytes past its header, which is the inverse of
	/// GetData. No reference count is changed and the previous data is not touched.
	/// </summary>
	public static unsafe void AttachData([In] ATL.CSimpleStringT* b, [In] ATL.CStringData* pData)
	{
		*(void**)b = (byte*)pData + 16;
	}
	/// <summary>
	/// A negative reference count marks the data as locked; IsShared and the GetBuffer test both
	/// treat such data as unshared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool IsLocked([In] ATL.CStringData* b)
	{
		return *(int*)((byte*)b + 12) < 0;
	}
	/// <summary>
	/// Accepts pv only when it is an integer resource ID carried in a pointer, with no bits set
	/// above the low 16. Null, or any pointer value above 0xFFFF, returns false without touching b.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool LoadFromResourceId([In] ATL.CStringT* b, [In][Optional] void* pv)
	{
		bool result = false;
		if (pv != null)
		{
			if (((long)pv & -65536L) == 0L)
			{
				// The low 16 bits are the string ID, so a pv with value 101 loads string 101.
				uint num = (ushort)(long)pv;
				HINSTANCE__* hInstance = AfxFindStringResourceHandle(num);
				if (hInstance != null)
				{
					LoadString(b, hInstance, num);
				}
				// True is returned for every ID-shaped pv, whether or not a resource handle was
				// found and LoadString was called.
				result = true;
			}
		}
		return result;
	}
	/// <summary>
	/// Returns 0 without touching b when no module holds the string ID; otherwise it returns the
	/// result of the MFC LoadString for the module found.
	/// </summary>
	public static unsafe int LoadString([In] ATL.CStringT* b, [In] uint nID)
	{
		HINSTANCE__* hInstance = AfxFindStringResourceHandle(nID);
		int result;
		if (hInstance == null)
		{
			result = 0;
		}
		else
		{
			result = LoadString(b, hInstance, nID);
		}
		return result;
	}
	public static unsafe HINSTANCE__* FindStringResourceHandle([In] uint nID)
	{
		return AfxFindStringResourceHandle(nID);
	}
	public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage([In] HINSTANCE__* hInstance, [In] uint id)
	{
		// String resources are stored in blocks of 16, and block numbers start at 1, so the block
		// is (id >> 4) + 1. For id 35 that is block 3. Type 6 is the string-table resource type. A
		// missing block returns null without calling AtlGetStringResourceImage.
		HRSRC__* resource = FindResourceW(hInstance, (ushort*)(ushort)((id >> 4) + 1u), (ushort*)6);
		if (resource == null)
		{
			return null;
		}
		// The full id, not just its block number, is passed on together with the block found
		// above.
		return AtlGetStringResourceImage(hInstance, resource, id);
	}
	/// <summary>
	/// Returns nLength unchanged and never reads pszSrc, so the count is in the same units as the
	/// input.
	/// </summary>
	public static unsafe int GetCharCount([In] ushort* pszSrc, [In] int nLength)
	{
		return nLength;
	}
	/// <summary>
	/// Creates a device-dependent bitmap and attaches it to b. If CreateBitmap fails, its null
	/// handle is still passed on.
	/// </summary>
	public static unsafe int CreateBitmapObject([In] CBitmap* b, [In] int nWidth, [In] int nHeight, [In] uint nPlanes, [In] uint nBitcount, [In][Optional] void* lpBits)
	{
		// The bitmap handle from CreateBitmap is handed to GdiObjectAttach together with b, and
		// the result of GdiObjectAttach is returned.
		return GdiObjectAttach((CGdiObject*)b, CreateBitmap(nWidth, nHeight, nPlanes, nBitcount, lpBits));
	}
	/// <summary>
	/// Unwraps both DCs to their raw handles at offset 4 and forwards them to BitBlt. A null source
	/// DC passes a null source handle, which only raster operations that ignore the source can use.
	/// </summary>
	public static unsafe int DcBitBlt([In] CDC* b, [In] int x, [In] int y, [In] int nWidth, [In] int nHeight, [In][Optional] CDC* pSrcDC, [In] int xSrc, [In] int ySrc, [In] uint dwRop)
	{
		HDC__* source;
		if (pSrcDC == null)
		{
			source = null;
		}
		else
		{
			source = *(HDC__**)((byte*)pSrcDC + 4);
		}
		return BitBlt(*(HDC__**)((byte*)b + 4), x, y, nWidth, nHeight, source, xSrc, ySrc, dwRop);
	}
	/// <summary>
	/// Unwraps the DCs the same way as DcBitBlt, and adds a separate source width and height so
	/// that StretchBlt can scale.
	/// </summary>
	public static unsafe int DcStretchBlt([In] CDC* b, [In] int x, [In] int y, [In] int nWidth, [In] int nHeight, [In][Optional] CDC* pSrcDC, [In] int xSrc, [In] int ySrc, [In] int nSrcWidth, [In] int nSrcHeight, [In] uint dwRop)
	{
		HDC__* source;
		if (pSrcDC == null)
		{
			source = null;
		}
		else
		{
			source = *(HDC__**)((byte*)pSrcDC + 4);
		}
		return StretchBlt(*(HDC__**)((byte*)b + 4), x, y, nWidth, nHeight, source, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
	}
	public static unsafe uint DcRealizePalette([In] CDC* b)
	{
		return RealizePalette(*(HDC__**)((byte*)b + 4));
	}
	/// <summary>
	/// Returns null for a null wrapper instead of dereferencing it; GetHdc below does the same.
	/// </summary>
	public static unsafe HDC__* GetSafeHdc([In] CDC* b)
	{
		HDC__* hdc;
		if (b == null)
		{
			hdc = null;
		}
		else
		{
			hdc = *(HDC__**)((byte*)b + 4);
		}
		return hdc;
	}
	/// <summary>
	/// Reads the handle at offset 8, not the one at offset 4 that the drawing calls use;
	/// DcGetBkColor, DcGetROP2 and DcGetTextMetrics read the same offset-8 handle.
	/// </summary>
	public static unsafe int DcGetDeviceCaps([In] CDC* b, [In] int nIndex)
	{
		return GetDeviceCaps(*(HDC__**)((byte*)b + 8), nIndex);
	}
	/// <summary>
	/// Takes the bitmap's handle and the DC's raw handle, both at offset 4, and casts the
	/// previously selected object that comes back to a bitmap pointer.
	/// </summary>
	public static unsafe CBitmap* SelectBitmap([In][Out] CDC* b, [In][Optional] CBitmap* pBitmap)
	{
		void* handle;
		if (pBitmap == null)
		{
			handle = null;
		}
		else
		{
			handle = *(void**)((byte*)pBitmap + 4);
		}
		// A null bitmap passes a null handle to DcSelectGdiObject.
		return (CBitmap*)DcSelectGdiObject(*(HDC__**)((byte*)b + 4), handle);
	}
	/// <summary>
	/// Returns the raw handle at offset 4 of a GDI wrapper, or null for a null wrapper; GetHandle
	/// below is identical.
	/// </summary>
	public static unsafe void* GetSafeHandle([In] CGdiObject* b)
	{
		void* handle;
		if (b == null)
		{
			handle = null;
		}
		else
		{
			handle = *(void**)((byte*)b + 4);
		}
		return handle;
	}
	/// <summary>
	/// Creates a bitmap compatible with the raw handle at offset 4 of pDC and attaches it to b.
	/// </summary>
	public static unsafe int CreateCompatibleBitmapObject([In] CBitmap* b, [In] CDC* pDC, [In] int nWidth, [In] int nHeight)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateCompatibleBitmap(*(HDC__**)((byte*)pDC + 4), nWidth, nHeight));
	}
	/// <summary>
	/// Serialize writes nothing to the archive, and AssertValid below also has an empty body.
	/// </summary>
	public static unsafe void Serialize([In] CObject* b, [In][Out] CArchive* ar)
	{
	}
	public static unsafe void AssertValid([In] CObject* b)
	{
	}
	/// <summary>
	/// Returns b unchanged without touching any field.
	/// </summary>
	public static unsafe CObject* InitObject([In] CObject* b)
	{
		return b;
	}
	public static unsafe int CreateCompatibleDcObject([In] CDC* b, [In][Optional] CDC* pDC)
	{
		HDC__* hdc;
		if (pDC == null)
		{
			hdc = null;
		}
		else
		{
			hdc = *(HDC__**)((byte*)pDC + 4);
		}
		// A null pDC gives CreateCompatibleDC a null handle, which the Windows API treats as a
		// request for a memory DC compatible with the screen. The new handle is then attached to
		// b.
		return DcAttach(b, CreateCompatibleDC(hdc));
	}
	public static unsafe tagRECT* AsRect([In] CRect* b)
	{
		return (tagRECT*)b;
	}
	public static unsafe ATL.IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}
	/// <summary>
	/// Assigns a null-terminated string to b and returns b so that calls can be chained. The length
	/// comes from wcslen, so characters after the first null are not copied.
	/// </summary>
	public static unsafe ATL.CStringT* AssignString([In][Out] ATL.CStringT* b, [In][Optional] ushort* pszSrc)
	{
		int nLength;
		if (pszSrc != null)
		{
			nLength = (int)wcslen(pszSrc);
		}
		else
		{
			nLength = 0;
		}
		// b is handed to SetString with the source and its length; a null source gives length 0.
		SetString((ATL.CSimpleStringT*)b, pszSrc, nLength);
		return b;
	}
	/// <summary>
	/// Works like AssignString, but on the simple string type.
	/// </summary>
	public static unsafe ATL.CSimpleStringT* AssignSimpleString([In] ATL.CSimpleStringT* b, [In][Optional] ushort* pszSrc)
	{
		int nLength;
		if (pszSrc != null)
		{
			nLength = (int)wcslen(pszSrc);
		}
		else
		{
			nLength = 0;
		}
		SetString(b, pszSrc, nLength);
		return b;
	}
	/// <summary>
	/// Works like AssignSimpleString but returns nothing; a null pszSrc is measured as length 0.
	/// </summary>
	public static unsafe void SetString([In] ATL.CSimpleStringT* b, [In][Optional] ushort* pszSrc)
	{
		int nLength;
		if (pszSrc != null)
		{
			nLength = (int)wcslen(pszSrc);
		}
		else
		{
			nLength = 0;
		}
		SetString(b, pszSrc, nLength);
	}
	/// <summary>
	/// Copies nChars characters of 2 bytes each, so the byte count is nChars shifted left by one: 5
	/// characters move 10 bytes.
	/// </summary>
	public static unsafe void CopyChars([In] ushort* pchDest, [In] ushort* pchSrc, [In] int nChars)
	{
		memmove((void*)pchDest, (void*)pchSrc, (uint)(nChars << 1));
	}
	/// <summary>
	/// Null is treated as an empty string and measured as 0, rather than being passed to wcslen.
	/// </summary>
	public static unsafe int StringLength([In][Optional] ushort* psz)
	{
		int result;
		if (psz == null)
		{
			result = 0;
		}
		else
		{
			result = (int)wcslen(psz);
		}
		return result;
	}
	/// <summary>
	/// A null strSrc becomes a null source pointer, which AssignSimpleString measures as length 0.
	/// </summary>
	public static unsafe ATL.CStringT* AssignString([In][Out] ATL.CStringT* b, [In][Optional] ATL.CStringT* strSrc)
	{
		AssignSimpleString((ATL.CSimpleStringT*)b, (strSrc != null) ? *(ushort**)strSrc : null);	// the object's first field is its character buffer
		return b;
	}
	/// <summary>
	/// The increment is atomic, and its returned value is discarded.
	/// </summary>
	public static unsafe void AddRef([In] ATL.CStringData* b)
	{
		InterlockedIncrement((int*)((byte*)b + 12));
	}
	/// <summary>
	/// Forwards the raw handle at offset 4 together with the rectangle and the raster operation,
	/// unchanged.
	/// </summary>
	public static unsafe int DcPatBlt([In][Out] CDC* b, [In] int x, [In] int y, [In] int nWidth, [In] int nHeight, [In] uint dwRop)
	{
		return PatBlt(*(HDC__**)((byte*)b + 4), x, y, nWidth, nHeight, dwRop);
	}
	public static unsafe void* GetHandle([In] CGdiObject* b)
	{
		void* handle;
		if (b == null)
		{
			handle = null;
		}
		else
		{
			handle = *(void**)((byte*)b + 4);
		}
		return handle;
	}
	/// <summary>
	/// Each optional wrapper becomes its raw handle at offset 4, or null when it is absent. FillRgn
	/// gets the region before the brush, although this method checks them in the opposite order.
	/// </summary>
	public static unsafe int DcFillRgn([In][Out] CDC* b, [In][Optional] CRgn* pRgn, [In][Optional] CBrush* pBrush)
	{
		HRGN__* region;
		HBRUSH__* brush;
		if (pBrush == null)
		{
			brush = null;
		}
		else
		{
			brush = *(HBRUSH__**)((byte*)pBrush + 4);
		}
		if (pRgn == null)
		{
			region = null;
		}
		else
		{
			region = *(HRGN__**)((byte*)pRgn + 4);
		}
		return FillRgn(*(HDC__**)((byte*)b + 4), region, brush);
	}
	/// <summary>
	/// Attaches the handle from CreatePolygonRgn to b, with nMode passed as the fill mode.
	/// </summary>
	public static unsafe int CreatePolygonRegion([In][Out] CRgn* b, [In] tagPOINT* lpPoints, [In] int nCount, [In] int nMode)
	{
		return GdiObjectAttach((CGdiObject*)b, CreatePolygonRgn(lpPoints, nCount, nMode));
	}
	/// <summary>
	/// Returns b without setting x or y, so the point keeps whatever its memory held.
	/// </summary>
	public static unsafe CPoint* InitPoint([In] CPoint* b)
	{
		return b;
	}
	/// <summary>
	/// The height is bottom minus top (offsets 12 and 4): a rectangle with top 10 and bottom 4
	/// gives -6, not 0.
	/// </summary>
	public static unsafe int RectHeight([In] CRect* b)
	{
		return *(int*)((byte*)b + 12) - *(int*)((byte*)b + 4);
	}
	/// <summary>
	/// The width is right minus left (offsets 8 and 0), with no clamping for inverted rectangles.
	/// </summary>
	public static unsafe int RectWidth([In] CRect* b)
	{
		return *(int*)((byte*)b + 8) - *(int*)b;
	}
	/// <summary>
	/// Writes left, top, right and bottom at offsets 0, 4, 8 and 12 in that order, which is the
	/// layout every rectangle helper here reads.
	/// </summary>
	public static unsafe CRect* InitRect([In] CRect* e, [In] int l, [In] int t, [In] int r, [In] int b)
	{
		*(int*)e = l;
		*(int*)((byte*)e + 4) = t;
		*(int*)((byte*)e + 8) = r;
		*(int*)((byte*)e + 12) = b;
		return e;
	}
	public static unsafe HDC__* GetHdc([In] CDC* b)
	{
		HDC__* hdc;
		if (b == null)
		{
			hdc = null;
		}
		else
		{
			hdc = *(HDC__**)((byte*)b + 4);
		}
		return hdc;
	}
	/// <summary>
	/// Picks a gradient routine by style code 0 to 6 and draws nothing for any other code. Styles 0
	/// to 4 use the variant and both colours. Style 5 ignores the variant but takes the mouse mode
	/// and appearance. Style 6 takes only the first colour, plus the menu-pressed flag.
	/// </summary>
	public static unsafe void FillGradient([In] CDC* pdc, [In] CRect Bounds, [In] short sGradientStyle, [In] short sGradientStyleVariant, [In] uint crGradientColor1, [In] uint crGradientColor2, [In][Optional] HINSTANCE__* hDll, [In] int bWin2k, [In] short MouseMode, [In] short sAppearance, [In][MarshalAs(UnmanagedType.U1)] bool bMenuPressed)
	{
		switch (sGradientStyle)
		{
		case 0:
			DrawHorizontalGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, hDll, bWin2k);
			break;
		case 1:
			DrawVerticalGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, hDll, bWin2k);
			break;
		case 2:
			DrawDiagonalDownGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, hDll, bWin2k);
			break;
		case 3:
			DrawDiagonalUpGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, hDll, bWin2k);
			break;
		case 4:
			DrawFromCornerGradient(pdc, Bounds, sGradientStyleVariant, crGradientColor1, crGradientColor2, hDll, bWin2k);
			break;
		case 5:
			DrawXPStyle1Gradient(pdc, Bounds, crGradientColor1, crGradientColor2, hDll, bWin2k, MouseMode, sAppearance);
			break;
		case 6:
			DrawXPStyle2Gradient(pdc, Bounds, crGradientColor1, hDll, bWin2k, MouseMode, sAppearance, bMenuPressed);
			break;
		}
	}
	/// <summary>
	/// Shrinks all four sides by calling InflateRect with negated amounts: left 0, top 0, right
	/// 100, bottom 50, deflated by 10 and 5, becomes 10, 5, 90, 45.
	/// </summary>
	public static unsafe void DeflateRect([In][Out][Optional] CRect* b, [In] int x, [In] int y)
	{
		InflateRect((tagRECT*)b, -x, -y);
	}
	/// <summary>
	/// Stores x at offset 0 and y at offset 4.
	/// </summary>
	public static unsafe CPoint* InitPoint([In] CPoint* b, [In] int initX, [In] int initY)
	{
		*(int*)b = initX;
		*(int*)((byte*)b + 4) = initY;
		return b;
	}
	public static unsafe uint DcSetPixel([In] CDC* b, [In] int x, [In] int y, [In] uint crColor)
	{
		return SetPixel(*(HDC__**)((byte*)b + 4), x, y, crColor);
	}
	/// <summary>
	/// Records the instance only for reason 1, process attach; other reasons leave g_hInstance as
	/// it was.
	/// </summary>
	public static unsafe int DllMain([In] HINSTANCE__* hinstDLL, [In] uint fdwReason, [In][Optional] void* lpvReserved)
	{
		if (fdwReason == 1)
		{
			g_hInstance = hinstDLL;
		}
		// Returns 1 for every reason, so loading never fails because of this method.
		return 1;
	}
	public static unsafe void* DeletingDestructor([In] ATL.CStringT* b, [In] uint flags)
	{
		StringDestructor(b);
		// Bit 0 of flags asks for the memory to be freed after StringDestructor runs; the other
		// bits are ignored. The returned pointer is b even after it has been freed.
		if ((flags & 1u) != 0u)
		{
			delete((void*)b);
		}
		return (void*)b;
	}
	/// <summary>
	/// Returns true exactly when wcscmp finds the two character buffers different, the negation of
	/// StringEquals.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool StringNotEquals([In] ATL.CStringT* str1, [In] ATL.CStringT* str2)
	{
		bool result;
		if (wcscmp(*(ushort**)str1, *(ushort**)str2) != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
	/// <summary>
	/// Returns a pointer to the first occurrence of chMatch in pszBlock, or null when there is
	/// none, as wcschr does.
	/// </summary>
	public static unsafe ushort* FindChar([In] ushort* pszBlock, [In] ushort chMatch)
	{
		return wcschr(pszBlock, chMatch);
	}
	/// <summary>
	/// Grows the rectangle by a separate amount per side: left and top move out by l and t, right
	/// and bottom by r and b. Left 10, top 10, right 20, bottom 20, grown by 1, 2, 3, 4, gives 9,
	/// 8, 23, 24.
	/// </summary>
	public static unsafe void InflateRectBy([In][Out] CRect* e, [In] int l, [In] int t, [In] int r, [In] int b)
	{
		*(int*)e = *(int*)e - l;
		*(int*)((byte*)e + 4) = *(int*)((byte*)e + 4) - t;
		*(int*)((byte*)e + 8) = *(int*)((byte*)e + 8) + r;
		*(int*)((byte*)e + 12) = *(int*)((byte*)e + 12) + b;
	}
	/// <summary>
	/// Stores the width at offset 0 and the height at offset 4.
	/// </summary>
	public static unsafe CSize* InitSize([In] CSize* b, [In] int initCX, [In] int initCY)
	{
		*(int*)b = initCX;
		*(int*)((byte*)b + 4) = initCY;
		return b;
	}
	/// <summary>
	/// Unpacks a 32-bit packed point: the low 16 bits become x and the high 16 bits y, each
	/// sign-extended. The value -65531, bits FFFF0005, gives x 5 and y -1.
	/// </summary>
	public static unsafe CPoint* InitPoint([In] CPoint* b, [In] int dwPoint)
	{
		*(int*)b = (short)dwPoint;
		*(int*)((byte*)b + 4) = (short)(dwPoint >> 16);
		return b;
	}
	/// <summary>
	/// Both AppendChar overloads append through SimpleStringAppendChar and return b, so appends can
	/// be chained.
	/// </summary>
	public static unsafe ATL.CStringT* AppendChar([In] ATL.CStringT* b, [In] ushort ch)
	{
		SimpleStringAppendChar((ATL.CSimpleStringT*)b, ch);
		return b;
	}
	public static unsafe ATL.CSimpleStringT* AppendChar([In] ATL.CSimpleStringT* b, [In] ushort ch)
	{
		SimpleStringAppendChar(b, ch);
		return b;
	}
	/// <summary>
	/// A null brush passes a null brush handle, and FillRect's return value is dropped.
	/// </summary>
	public static unsafe void DcFillRect([In] CDC* b, [In] tagRECT* lpRect, [In][Optional] CBrush* pBrush)
	{
		HBRUSH__* brush;
		if (pBrush == null)
		{
			brush = null;
		}
		else
		{
			brush = *(HBRUSH__**)((byte*)pBrush + 4);
		}
		FillRect(*(HDC__**)((byte*)b + 4), lpRect, brush);
	}
	public static unsafe int CreateSolidBrushObject([In][Out] CBrush* b, [In] uint crColor)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateSolidBrush(crColor));
	}
	/// <summary>
	/// Reads the offset-8 handle, like the other query helpers.
	/// </summary>
	public static unsafe uint DcGetBkColor([In] CDC* b)
	{
		return GetBkColor(*(HDC__**)((byte*)b + 8));
	}
	/// <summary>
	/// The per-side inverse of InflateRectBy: left and top increase by l and t, and right and
	/// bottom decrease by r and b, so 0, 0, 100, 50 with 1, 2, 3, 4 becomes 1, 2, 97, 46.
	/// </summary>
	public static unsafe void DeflateRect([In][Out][Optional] CRect* e, [In] int l, [In] int t, [In] int r, [In] int b)
	{
		*(int*)e = *(int*)e + l;
		*(int*)((byte*)e + 4) = *(int*)((byte*)e + 4) + t;
		*(int*)((byte*)e + 8) = *(int*)((byte*)e + 8) - r;
		*(int*)((byte*)e + 12) = *(int*)((byte*)e + 12) - b;
	}
	/// <summary>
	/// Copies lpSrcRect into b with CopyRect and returns b; InitRectFromRect below does the same.
	/// </summary>
	public static unsafe CRect* InitRect([In][Out] CRect* b, [In][Optional] tagRECT* lpSrcRect)
	{
		CopyRect((tagRECT*)b, lpSrcRect);
		return b;
	}
	/// <summary>
	/// The window helpers read the raw window handle at offset 28 of the wrapper and forward it to
	/// the matching Windows call. Here lpPoint is converted in place.
	/// </summary>
	public static unsafe void WndScreenToClient([In][Out] CWnd* b, [In] tagPOINT* lpPoint)
	{
		ScreenToClient(*(HWND__**)((byte*)b + 28), lpPoint);
	}
	/// <summary>
	/// Under the SetWindowRgn rules, the system owns hRgn once the call succeeds, so the caller
	/// must not delete it afterwards.
	/// </summary>
	public static unsafe int WndSetWindowRgn([In][Out] CWnd* b, [In] HRGN__* hRgn, [In] int bRedraw)
	{
		return SetWindowRgn(*(HWND__**)((byte*)b + 28), hRgn, bRedraw);
	}
	public static unsafe int CombineRegion([In][Out] CRgn* b, [In][Optional] CRgn* pRgn1, [In][Optional] CRgn* pRgn2, [In] int nCombineMode)
	{
		HRGN__* first;
		HRGN__* second;
		if (pRgn2 == null)
		{
			second = null;
		}
		else
		{
			second = *(HRGN__**)((byte*)pRgn2 + 4);
		}
		if (pRgn1 == null)
		{
			first = null;
		}
		else
		{
			first = *(HRGN__**)((byte*)pRgn1 + 4);
		}
		return CombineRgn(*(HRGN__**)((byte*)b + 4), first, second, nCombineMode);
	}
	public static unsafe int CreateRoundRectRegion([In][Out] CRgn* b, [In] int x1, [In] int y1, [In] int x2, [In] int y2, [In] int x3, [In] int y3)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateRoundRectRgn(x1, y1, x2, y2, x3, y3));
	}
	/// <summary>
	/// SendMessageW returns once the target window procedure has handled the message, and its
	/// result is passed back as an int.
	/// </summary>
	public static unsafe int WndSendMessage([In] CWnd* b, [In] uint message, [In] uint wParam, [In] int lParam)
	{
		return SendMessageW(*(HWND__**)((byte*)b + 28), message, wParam, lParam);
	}
	/// <summary>
	/// Releases the DC's offset-4 handle against this window's handle. It must be paired with a DC
	/// obtained for the same window, such as one from WndGetDC.
	/// </summary>
	public static unsafe int WndReleaseDC([In] CWnd* b, [In][Optional] CDC* pDC)
	{
		return ReleaseDC(*(HWND__**)((byte*)b + 28), *(HDC__**)((byte*)pDC + 4));
	}
	public static unsafe CDC* WndGetDC([In][Out] CWnd* b)
	{
		// The raw DC from GetDC is wrapped by DcFromHandle; releasing it stays the caller's job,
		// for example through WndReleaseDC.
		return DcFromHandle(GetDC(*(HWND__**)((byte*)b + 28)));
	}
	public static unsafe int WndKillTimer([In][Out] CWnd* b, [In] uint nIDEvent)
	{
		return KillTimer(*(HWND__**)((byte*)b + 28), nIDEvent);
	}
	public static unsafe void DcInvertRect([In] CDC* b, [In] tagRECT* lpRect)
	{
		InvertRect(*(HDC__**)((byte*)b + 4), lpRect);
	}
	/// <summary>
	/// Reads the current mix mode from the offset-8 handle.
	/// </summary>
	public static unsafe int DcGetROP2([In] CDC* b)
	{
		return GetROP2(*(HDC__**)((byte*)b + 8));
	}
	public static unsafe void WndGetWindowRect([In] CWnd* b, [Out] tagRECT* lpRect)
	{
		GetWindowRect(*(HWND__**)((byte*)b + 28), lpRect);
	}
	/// <summary>
	/// Returns the wrapper that WndFromHandle gives for the window that held the mouse capture
	/// before this call, as reported by SetCapture.
	/// </summary>
	public static unsafe CWnd* WndSetCapture([In] CWnd* b)
	{
		return WndFromHandle(SetCapture(*(HWND__**)((byte*)b + 28)));
	}
	/// <summary>
	/// Reads the application pointer at offset 4 of the current module state.
	/// </summary>
	public static unsafe CWinApp* AfxGetApp()
	{
		return *(CWinApp**)((byte*)AfxGetModuleState() + 4);
	}
	/// <summary>
	/// b is not used. The cursor is loaded from the resource handle at offset 12 of the module
	/// state, the same value that AfxGetResourceHandle returns.
	/// </summary>
	public static unsafe HICON__* AppLoadCursor([In] CWinApp* b, [In] ushort* lpszResourceName)
	{
		return LoadCursorW(*(HINSTANCE__**)((byte*)AfxGetModuleState() + 12), lpszResourceName);
	}
	public static unsafe HINSTANCE__* AfxGetResourceHandle()
	{
		return *(HINSTANCE__**)((byte*)AfxGetModuleState() + 12);
	}
	/// <summary>
	/// Passes the point by value. Under the PtInRect rules, a point on the right or bottom edge
	/// counts as outside.
	/// </summary>
	public static unsafe int RectPtInRect([In] CRect* b, [In] tagPOINT point)
	{
		return PtInRect((tagRECT*)b, point);
	}
	/// <summary>
	/// Fills lpMetrics from the offset-8 handle.
	/// </summary>
	public static unsafe int DcGetTextMetrics([In] CDC* b, [Out] tagTEXTMETRICW* lpMetrics)
	{
		return GetTextMetricsW(*(HDC__**)((byte*)b + 8), lpMetrics);
	}
	/// <summary>
	/// Clones the source's data through its header, 16 bytes before the characters, and points b at
	/// the clone's characters. b's previous contents are overwritten without any release, so b is
	/// expected to be fresh storage.
	/// </summary>
	public static unsafe ATL.CStringT* CopyConstructString([In][Out][Optional] ATL.CStringT* b, [In] ATL.CStringT* strSrc)
	{
		ATL.CStringData* data = CloneData((ATL.CStringData*)(*(byte**)strSrc - 16));
		*(void**)b = (byte*)data + 16;
		return b;
	}
	/// <summary>
	/// Follows the same steps on the simple string type, computing the header before the clone.
	/// </summary>
	public static unsafe ATL.CSimpleStringT* CopyConstructSimpleString([In][Out][Optional] ATL.CSimpleStringT* b, [In] ATL.CSimpleStringT* strSrc)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(byte**)strSrc - 16);
		*(void**)b = (byte*)CloneData(data) + 16;
		return b;
	}
	public static unsafe int CreateRectRegion([In] CRgn* b, [In] int x1, [In] int y1, [In] int x2, [In] int y2)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateRectRgn(x1, y1, x2, y2));
	}
	/// <summary>
	/// The font, pen and brush helpers all cast the wrapper from GdiObjectFromHandle to their
	/// specific type, without checking what kind of object the handle is.
	/// </summary>
	public static unsafe CFont* FontFromHandle([In][Out][Optional] HFONT__* hFont)
	{
		return (CFont*)GdiObjectFromHandle((void*)hFont);
	}
	/// <summary>
	/// A null region becomes a null handle. Under the RedrawWindow rules, with no rectangle and no
	/// region the whole client area is redrawn.
	/// </summary>
	public static unsafe int WndRedrawWindow([In][Out] CWnd* b, [In][Optional] tagRECT* lpRectUpdate, [In][Optional] CRgn* prgnUpdate, [In] uint flags)
	{
		HRGN__* region;
		if (prgnUpdate == null)
		{
			region = null;
		}
		else
		{
			region = *(HRGN__**)((byte*)prgnUpdate + 4);
		}
		return RedrawWindow(*(HWND__**)((byte*)b + 28), lpRectUpdate, region, flags);
	}
	/// <summary>
	/// Unpacks the rectangle's four ints in left, top, right, bottom order for Rectangle.
	/// </summary>
	public static unsafe int DcRectangle([In][Out] CDC* b, [In] tagRECT* lpRect)
	{
		return Rectangle(*(HDC__**)((byte*)b + 4), *(int*)lpRect, *(int*)((byte*)lpRect + 4), *(int*)((byte*)lpRect + 8), *(int*)((byte*)lpRect + 12));
	}
	/// <summary>
	/// A null bitmap passes a null handle to CreatePatternBrush, and the result is still handed to
	/// GdiObjectAttach.
	/// </summary>
	public static unsafe int CreatePatternBrushObject([In][Out] CBrush* b, [In][Optional] CBitmap* pBitmap)
	{
		HBITMAP__* bitmap;
		if (pBitmap == null)
		{
			bitmap = null;
		}
		else
		{
			bitmap = *(HBITMAP__**)((byte*)pBitmap + 4);
		}
		return GdiObjectAttach((CGdiObject*)b, CreatePatternBrush(bitmap));
	}
	public static unsafe void WndGetClientRect([In] CWnd* b, [Out] tagRECT* lpRect)
	{
		GetClientRect(*(HWND__**)((byte*)b + 28), lpRect);
	}
	public static unsafe CPen* PenFromHandle([In][Out][Optional] HPEN__* hPen)
	{
		return (CPen*)GdiObjectFromHandle((void*)hPen);
	}
	public static unsafe int CreatePenObject([In][Out] CPen* b, [In] int nPenStyle, [In] int nWidth, [In] uint crColor)
	{
		return GdiObjectAttach((CGdiObject*)b, CreatePen(nPenStyle, nWidth, crColor));
	}
	/// <summary>
	/// A null brush passes a null brush handle, and FrameRect's return value is dropped.
	/// </summary>
	public static unsafe void DcFrameRect([In] CDC* b, [In] tagRECT* lpRect, [In][Optional] CBrush* pBrush)
	{
		HBRUSH__* brush;
		if (pBrush == null)
		{
			brush = null;
		}
		else
		{
			brush = *(HBRUSH__**)((byte*)pBrush + 4);
		}
		FrameRect(*(HDC__**)((byte*)b + 4), lpRect, brush);
	}
	public static unsafe CBrush* BrushFromHandle([In][Out][Optional] HBRUSH__* hBrush)
	{
		return (CBrush*)GdiObjectFromHandle((void*)hBrush);
	}
	public static unsafe void RectSetRect([In][Out] CRect* b, [In] int x1, [In] int y1, [In] int x2, [In] int y2)
	{
		SetRect((tagRECT*)b, x1, y1, x2, y2);
	}
	/// <summary>
	/// b is not used; the only effect is MFC's try cleanup.
	/// </summary>
	public static unsafe void ExceptionLinkDestructor([Out] AFX_EXCEPTION_LINK* b)
	{
		AfxTryCleanup();
	}
	/// <summary>
	/// Wraps the parent window's handle with WndFromHandle.
	/// </summary>
	public static unsafe CWnd* WndGetParent([In][Out] CWnd* b)
	{
		return WndFromHandle(GetParent(*(HWND__**)((byte*)b + 28)));
	}
	/// <summary>
	/// Returns b without writing anything, like the parameterless InitPoint.
	/// </summary>
	public static unsafe CRect* InitRect([In][Out] CRect* b)
	{
		return b;
	}
	public static unsafe CRect* InitRectFromRect([In][Out] CRect* b, [In][Optional] tagRECT* srcRect)
	{
		CopyRect((tagRECT*)b, srcRect);
		return b;
	}
	/// <summary>
	/// OperatorDelete and OperatorNew forward to the runtime's delete and new, so a block from one
	/// must be freed with the other.
	/// </summary>
	public static unsafe void OperatorDelete([In][Out][Optional] void* p)
	{
		delete(p);
	}
	public static unsafe void* OperatorNew([In] uint nSize)
	{
		return @new(nSize);
	}
	/// <summary>
	/// Copies the single 8-byte value from span into b.
	/// </summary>
	public static unsafe ATL.CFileTimeSpan* CopyFileTimeSpan([In][Out][Optional] ATL.CFileTimeSpan* b, [In] ATL.CFileTimeSpan* span)
	{
		*(long*)b = *(long*)span;
		return b;
	}
	/// <summary>
	/// dcSrc is not read and nothing is copied; b is returned as it is.
	/// </summary>
	public static unsafe CDumpContext* CopyDumpContext([In] CDumpContext* b, [In] CDumpContext* dcSrc)
	{
		return b;
	}
	/// <summary>
	/// Copies the BSTR from src into b as a fresh allocation of the same byte length, so embedded
	/// nulls and the exact length are kept.
	/// </summary>
	public static unsafe ATL.CComBSTR* CopyBstr([In][Out] ATL.CComBSTR* b, [In] ATL.CComBSTR* src)
	{
		ushort* copy;
		ushort* source = *(ushort**)src;
		if (source == null)
		{
			copy = null;
		}
		else
		{
			copy = SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
		}
		*(ushort**)b = copy;
		// The copy is stored in b before this check, so when allocation fails b holds null at the
		// moment the out-of-memory exception is thrown. A null source stores null and never
		// throws.
		if (*(ushort**)src != null && copy == null)
		{
			ThrowHResult(-2147024882);
		}
		return b;
	}
	/// <summary>
	/// Returns a new BSTR that the caller must free, or null for a null source. A failed allocation
	/// also returns null, with no exception, unlike CopyBstr.
	/// </summary>
	public static unsafe ushort* BstrCopy([In] ATL.CComBSTR* b)
	{
		ushort* source = *(ushort**)b;
		if (source == null)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
	}
	/// <summary>
	/// True when the stored BSTR pointer is null; an empty but allocated BSTR is not null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool BstrIsNull([In] ATL.CComBSTR* b)
	{
		return *(IntPtr*)b == default(IntPtr);
	}
	/// <summary>
	/// Copy-constructs a variant. Its type field, the first short, is zeroed so that VariantCopy,
	/// which clears its destination first, sees an empty variant instead of leftover memory.
	/// </summary>
	public static unsafe ATL.CComVariant* CopyVariant([In][Out] ATL.CComVariant* b, [In] ATL.CComVariant* varSrc)
	{
		*(short*)b = 0;
		int num = VariantCopy((tagVARIANT*)b, (tagVARIANT*)varSrc);
		// On a negative HRESULT the destination is marked with type 10 and the failing code is
		// stored at offset 8, so the failure is kept in the variant rather than thrown.
		if (num < 0)
		{
			*(short*)b = 10;
			*(int*)((byte*)b + 8L) = num;
		}
		return b;
	}
	/// <summary>
	/// Returns VariantCopy's HRESULT with no marking of its own. b must already hold a valid
	/// variant, because it is not zeroed first.
	/// </summary>
	public static unsafe int VariantCopyFrom([In][Out] ATL.CComVariant* b, [In] tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)b, pSrc);
	}
	/// <summary>
	/// Like VariantCopyFrom, but it records a failure in b the same way CopyVariant does, and
	/// returns nothing.
	/// </summary>
	public static unsafe void VariantCopyChecked([In][Out] ATL.CComVariant* b, [In] tagVARIANT* pSrc)
	{
		int num = VariantCopy((tagVARIANT*)b, pSrc);
		if (num < 0)
		{
			*(short*)b = 10;
			*(int*)((byte*)b + 8L) = num;
		}
	}
	/// <summary>
	/// Sets the value to 0 and the status at offset 8 to 0.
	/// </summary>
	public static unsafe ATL.COleDateTimeSpan* InitDateTimeSpan([In][Out] ATL.COleDateTimeSpan* b)
	{
		*(double*)b = 0.0;
		*(int*)((byte*)b + 8L) = 0;
		return b;
	}
	/// <summary>
	/// Stores the value even when it is out of range, and then sets status 1: 4000000 is stored
	/// with status 1, while 3615897 itself stays valid.
	/// </summary>
	public static unsafe ATL.COleDateTimeSpan* InitDateTimeSpan([In][Out] ATL.COleDateTimeSpan* b, [In] double dblSpanSrc)
	{
		*(double*)b = dblSpanSrc;
		*(int*)((byte*)b + 8L) = 0;
		if (dblSpanSrc < -3615897.0 || dblSpanSrc > 3615897.0)
		{
			*(int*)((byte*)b + 8L) = 1;
		}
		return b;
	}
	/// <summary>
	/// Returns whole days after nudging the value slightly away from zero, so a value just short of
	/// a whole number because of rounding still counts as that number: 2.999999 becomes 3, and -1.5
	/// becomes -1.
	/// </summary>
	public static unsafe double GetTotalDays([In] ATL.COleDateTimeSpan* b)
	{
		double x;
		if (*(double*)b < 0.0)
		{
			x = -5.787037037037037E-06;
		}
		else
		{
			x = 5.787037037037037E-06;
		}
		// The int cast truncates toward zero, and the span range kept by the status field stays
		// well inside int.
		return (double)(int)(*(double*)b + x);
	}
	/// <summary>
	/// Sets status 1 when the value is out of range, but never resets it to 0 when the value comes
	/// back into range.
	/// </summary>
	public static unsafe void CheckRange([In][Out] ATL.COleDateTimeSpan* b)
	{
		if (*(double*)b < -3615897.0 || *(double*)b > 3615897.0)
		{
			*(int*)((byte*)b + 8L) = 1;
		}
	}
	public static unsafe ATL.COleDateTime* InitDateTime([In][Out] ATL.COleDateTime* b)
	{
		*(double*)b = 0.0;
		*(int*)((byte*)b + 8L) = 0;
		return b;
	}
	/// <summary>
	/// Returns the status int at offset 8; 0 is the value the other helpers treat as valid.
	/// </summary>
	public static unsafe int GetStatus([In] ATL.COleDateTime* b)
	{
		return *(int*)((byte*)b + 8L);
	}
	/// <summary>
	/// Fails without converting when the status is not 0; otherwise it succeeds only if
	/// VariantTimeToSystemTime reports success.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool GetAsSystemTime([In] ATL.COleDateTime* b, [In][Out] _SYSTEMTIME* sysTime)
	{
		bool result;
		if (*(int*)((byte*)b + 8L) == 0 && VariantTimeToSystemTime(*(double*)b, sysTime) != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
	/// <summary>
	/// Subtracts two dates after mapping each negative value onto a continuous scale: a negative d
	/// becomes ceil(d) minus the fraction below it. Date -1.25 maps to -0.75, so 1.5 minus -1.25
	/// gives a span of 2.25. The result gets status 0, or 1 when it falls outside the span range.
	/// </summary>
	public static unsafe ATL.COleDateTimeSpan* SubtractDates([In] ATL.COleDateTime* b, [Out] ATL.COleDateTimeSpan* e, [In] ATL.COleDateTime* date)
	{
		double num2;
		double dblDate1 = *(double*)b;
		if (dblDate1 >= 0.0)
		{
			num2 = dblDate1;
		}
		else
		{
			double num = ceil(dblDate1);
			num2 = num - (dblDate1 - num);
		}
		double num4;
		double dblDate2 = *(double*)date;
		if (dblDate2 >= 0.0)
		{
			num4 = dblDate2;
		}
		else
		{
			double num3 = ceil(dblDate2);
			num4 = num3 - (dblDate2 - num3);
		}
		double num5 = num2 - num4;
		*(double*)e = num5;
		*(int*)((byte*)e + 8L) = 0;
		if (num5 < -3615897.0 || num5 > 3615897.0)
		{
			*(int*)((byte*)e + 8L) = 1;
		}
		return e;
	}
	/// <summary>
	/// Applies the same mapping as SubtractDates to a single value: a non-negative input is
	/// returned unchanged, and -2.5 becomes -1.5.
	/// </summary>
	public static double DoubleFromDate(double date)
	{
		double result;
		if (date >= 0.0)
		{
			result = date;
		}
		else
		{
			double num = ceil(date);
			result = num - (date - num);
		}
		return result;
	}
	/// <summary>
	/// Forwards to ConstructSimpleString, which can receive a null manager because pStringMgr is
	/// optional, and returns b.
	/// </summary>
	public static unsafe ATL.CStringT* ConstructString([In][Out] ATL.CStringT* b, [In] ushort* pch, [In] int nLength, [In][Optional] ATL.IAtlStringMgr* pStringMgr)
	{
		ConstructSimpleString((ATL.CSimpleStringT*)b, pch, nLength, pStringMgr);
		return b;
	}
	/// <summary>
	/// Converts the stored 64-bit time to local broken-down time and copies it into a SYSTEMTIME. A
	/// time that _localtime64 cannot convert returns false and leaves st untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static unsafe bool GetTimeAsSystemTime([In] ATL.CTime* b, [In][Out] _SYSTEMTIME* st)
	{
		tm* value = _localtime64((long*)b);
		// On success, tm_year gains 1900 and the zero-based tm_mon gains 1. The day of week, day,
		// hour, minute and second are copied as they are, and the milliseconds are set to 0.
		if (value == null)
		{
			return false;
		}
		*(short*)st = (short)((ushort)(*(int*)((byte*)value + 20)) + 1900);
		*(short*)((byte*)st + 2) = (short)((ushort)(*(int*)((byte*)value + 16)) + 1);
		*(short*)((byte*)st + 4) = (short)(*(int*)((byte*)value + 24));
		*(short*)((byte*)st + 6) = (short)(*(int*)((byte*)value + 12));
		*(short*)((byte*)st + 8) = (short)(*(int*)((byte*)value + 8));
		*(short*)((byte*)st + 10) = (short)(*(int*)((byte*)value + 4));
		*(short*)((byte*)st + 12) = (short)(*(int*)value);
		*(short*)((byte*)st + 14) = 0;
		return true;
	}
	/// <summary>
	/// Stores the 64-bit value as it is, without any range check.
	/// </summary>
	public static unsafe ATL.CTime* InitTime([In][Out] ATL.CTime* b, [In] long time)
	{
		*(long*)b = time;
		return b;
	}
}
