// The native types that Module1 reaches only through pointers. Their fields live at the offsets
// Module1 reads and writes, so each is a plain empty struct.

namespace std
{
    internal struct basic_string { }
    internal struct basic_ifstream { }
    internal struct basic_istream { }
    internal struct ios_base { }
}

internal struct PSLinkedList { }
internal struct PSLinkedNode { }
internal struct PSGrid { }
internal struct PSGridApplication { }
internal struct PSGridObject { }
internal struct PSUnit { }
internal struct PSGridPosition { }
internal struct PSPath { }
internal struct PSState { }
internal struct PSStateTransition { }
internal struct PSEvent { }
internal struct PSGridPositionEvent { }
internal struct PSMesh { }
internal struct PSCamera { }
internal struct PSWorldTransform { }
internal struct CTimer { }
internal struct D3DXMATRIX { }
internal struct D3DXVECTOR3 { }
internal struct IDirect3D9 { }
internal struct IDirect3DDevice9 { }
internal struct IDirect3DTexture9 { }
internal struct ID3DXBuffer { }
internal struct ID3DXMesh { }
internal struct IUnknown { }
internal struct HWND__ { }
internal struct HINSTANCE__ { }
internal struct HMENU__ { }
internal struct HICON__ { }
internal struct tagMSG { }
internal struct tagPOINT { }
internal struct tagWNDCLASSEXA { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _LARGE_INTEGER { }
internal struct _GUID { }
