using System.Runtime.InteropServices;

// The native types that Module reaches, declared as a C++/CLI build declares them: value types of
// the native (x86) size with no managed fields, read and written by byte offset. Where Module reads
// a pointer at a fixed offset, the size leaves room for a 64-bit pointer there too.

// Handle types: only ever used through pointers.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HRGN__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HBRUSH__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HBITMAP__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HPEN__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HFONT__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HRSRC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HPALETTE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HMENU__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HHOOK__ { }

// Geometry: CRect and tagRECT are left, top, right, bottom.
[StructLayout(LayoutKind.Sequential)]
public struct tagRECT { public int left; public int top; public int right; public int bottom; }
[StructLayout(LayoutKind.Sequential)]
public struct CRect { public int left; public int top; public int right; public int bottom; }
[StructLayout(LayoutKind.Sequential)]
public struct tagPOINT { public int x; public int y; }
[StructLayout(LayoutKind.Sequential)]
public struct CPoint { public int x; public int y; }
[StructLayout(LayoutKind.Sequential)]
public struct CSize { public int cx; public int cy; }

// MFC objects: vtable at +0; a CDC's HDC at +4 (attribute DC at +8), a GDI object's handle at +4,
// a CWnd's HWND at +28.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CClientDC { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CRgn { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CPen { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CFile { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 192)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AFX_EXCEPTION_LINK { }

// Win32 and C runtime structures.
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct tagTEXTMETRICW { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct tagLOGFONTW { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct tagBITMAPINFO { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _SYSTEMTIME { }
[StructLayout(LayoutKind.Sequential, Size = 276)] internal struct _OSVERSIONINFOW { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct _ICONINFO { }
[StructLayout(LayoutKind.Sequential, Size = 220)] internal struct _devicemodeW { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct tm { }

namespace ATL
{
	// CStringT and CSimpleStringT hold one character pointer; the 16-byte CStringData header
	// (manager, length, allocated length, references) sits before the characters.
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CStringT { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSimpleStringT { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CStringData { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IAtlStringMgr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ATLSTRINGRESOURCEIMAGE { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFileTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COleDateTime { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct COleDateTimeSpan { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { }
}
