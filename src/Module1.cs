/*
 * Provides native interop and raw-memory helpers for a Win32 and Direct3D 9 program that keeps its
 * data in unmanaged structures. Extern declarations bind Windows, Direct3D, DirectInput and the
 * msvcr90/msvcp90 C and C++ runtimes. The helper methods read and write those structures at fixed
 * byte offsets. Most of them share one doubly linked list layout: the head is at +0 and a cursor
 * at +4, and each node holds next at +0, previous at +4 and the element at +8. Grids, grid
 * positions, path building, states and mesh registration are built on that list. Static handles
 * and lists such as cy, fi and meshList must be set by their initialize methods before other code
 * uses them. Every offset is computed by casting a pointer to int, so the code depends on 32-bit
 * addresses.
 */
using std;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Principal;

internal partial class Module1
{
    /// <summary>
    /// Each DllImport in this class sets SetLastError, so Marshal.GetLastWin32Error can read the
    /// native error code right after a call returns.
    /// </summary>
    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void Sleep(uint p0);

    /// <summary>
    /// The ThisCall convention passes the first pointer argument as the C++ this pointer. The
    /// string object is given to the runtime as the object to act on.
    /// </summary>
    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void destroyString(std.basic_string* p0);

    /// <summary>
    /// Returns raw native memory with no constructor run. The initializers below test the result
    /// for null before writing their defaults, and they size each request to match the structure: 8
    /// bytes for a list, 12 for a node, 100 for the camera.
    /// </summary>
    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* @new(uint p0);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void delete(void* p0);

    /// <summary>
    /// initializeMutexCy and its sibling methods call this with null security, not initially owned
    /// (0) and a null name. That gives an unnamed mutex, and the returned handle, or null on
    /// failure, is stored as is.
    /// </summary>
    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);

    /// <summary>
    /// initializeTimer passes the timer itself, so the 64-bit tick frequency lands in the timer's
    /// first 8 bytes.
    /// </summary>
    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

    /// <summary>
    /// updateTimer passes the timer address plus 8, so each sample overwrites the current-counter
    /// slot in place.
    /// </summary>
    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int QueryPerformanceCounter(_LARGE_INTEGER* p0);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void exit(int p0);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static void PostQuitMessage(int p0);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe D3DXMATRIX* D3DXMatrixPerspectiveFovLH(D3DXMATRIX* p0, float p1, float p2, float p3, float p4);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static int ShowCursor(int p0);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe D3DXMATRIX* D3DXMatrixOrthoLH(D3DXMATRIX* p0, float p1, float p2, float p3, float p4);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* malloc(uint p0);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void free(void* p0);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe D3DXMATRIX* D3DXMatrixLookAtLH(D3DXMATRIX* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, D3DXVECTOR3* p3);

    [DllImport("d3d9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe IDirect3D9* Direct3DCreate9(uint p0);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

    [DllImport("dinput8", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int DirectInput8Create(HINSTANCE__* p0, uint p1, _GUID* p2, void** p3, IUnknown* p4);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int TranslateMessage(tagMSG* p0);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int DispatchMessageA(tagMSG* p0);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* streamToPointer(std.ios_base* p0);

    /// <summary>
    /// The U1 return marshalling reads the C++ one-byte bool, not a four-byte Win32 BOOL.
    /// </summary>
    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public extern static unsafe bool streamFailed(std.ios_base* p0);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void closeFileStream(std.basic_ifstream* p0);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.basic_string* createString(std.basic_string* p0);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.basic_string* copyString(std.basic_string* p0, std.basic_string* p1);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* getStringCharacter(std.basic_string* p0, uint p1);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint getStringLength(std.basic_string* p0);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.basic_ifstream* openFileStream(std.basic_ifstream* p0, sbyte* p1, int p2, int p3, int p4);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void destroyFileStream(std.basic_ifstream* p0);

    /// <summary>
    /// Unlike the other msvcp90 entries this one is Cdecl. The stream and the target string are
    /// both passed as ordinary arguments.
    /// </summary>
    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.basic_istream* readLine(std.basic_istream* p0, std.basic_string* p1);

    [DllImport("msvcp90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe std.basic_string* concatenateString(std.basic_string* p0, std.basic_string* p1, sbyte* p2);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int GetCursorPos(tagPOINT* p0);

    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint GetFileAttributesA(sbyte* p0);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int D3DXLoadMeshFromXA(sbyte* p0, uint p1, IDirect3DDevice9* p2, ID3DXBuffer** p3, ID3DXBuffer** p4, ID3DXBuffer** p5, uint* p6, ID3DXMesh** p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* newArray(uint p0);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int D3DXCreateTextureFromFileA(IDirect3DDevice9* p0, sbyte* p1, IDirect3DTexture9** p2);

    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int ReleaseMutex(void* p0);

    [DllImport("msvcr90", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe void _wassert(char* p0, char* p1, uint p2);

    [DllImport("kernel32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe uint WaitForSingleObject(void* p0, uint p1);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe ushort RegisterClassExA(tagWNDCLASSEXA* p0);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe int ShowWindow(HWND__* p0, int p1);

    [DllImport("user32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe D3DXMATRIX* D3DXMatrixMultiply(D3DXMATRIX* p0, D3DXMATRIX* p1, D3DXMATRIX* p2);

    [DllImport("d3dx9", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public extern static unsafe D3DXMATRIX* D3DXMatrixRotationYawPitchRoll(D3DXMATRIX* p0, float p1, float p2, float p3);

    /// <summary>
    /// Reads the float at byte 48 of the first 4x4 float matrix that resetWorldTransform lays out.
    /// That is row 3, column 0, the slot a Direct3D row-major matrix uses for X translation.
    /// </summary>
    internal unsafe static float getTransformX(PSWorldTransform* t)
    {
        return *(float*)((int)t + 48);
    }

    /// <summary>
    /// Byte 56 is row 3, column 2 of the same matrix, the Z translation slot. Y at byte 52 has no
    /// getter here.
    /// </summary>
    internal unsafe static float getTransformZ(PSWorldTransform* t)
    {
        return *(float*)((int)t + 56);
    }

    internal unsafe static void initializeMutexCy()
    {
        // The handle is kept in the static field cy. Nothing here checks it for null, so callers
        // that wait on it must run this first.
        cy = CreateMutexA(null, 0, null);
    }

    /// <summary>
    /// Fills an event record in place and returns the same pointer so it can be used in an
    /// expression. The type pointer goes at +0, the global flag as one byte at +12 and the position
    /// pointer at +16. Only pointers are stored, so the type string and position must stay valid
    /// for the event's life. Bytes +4 to +11 are not written.
    /// </summary>
    internal unsafe static PSGridPositionEvent* initializeGridPositionEvent(PSGridPositionEvent* t, sbyte* type, [MarshalAs(UnmanagedType.U1)] bool isGlobal, PSGridPosition* position)
    {
        *(int*)t = (int)type;
        *(byte*)((int)t + 12) = (isGlobal ? (byte)1 : (byte)0);
        *(int*)((int)t + 16) = (int)position;
        return t;
    }

    /// <summary>
    /// Timer layout: +0 frequency in ticks per second, +8 current counter, +16 previous counter,
    /// +24 counter at the last rate update, +32 update threshold, +40 frame count, +44 total
    /// seconds, +48 last frame's seconds, +52 frames per second, +56 stopped flag. The threshold is
    /// half the frequency, so the rate is refreshed about every half second. The flag starts at 1,
    /// so updateTimer does nothing until some other code clears it.
    /// </summary>
    internal unsafe static CTimer* initializeTimer(CTimer* t)
    {
        // Writes the frequency straight into the first 8 bytes. The threshold computed below reads
        // it back, so this call must come first.
        QueryPerformanceFrequency((_LARGE_INTEGER*)t);
        *(long*)((int)t + 24) = 0L;
        *(long*)((int)t + 16) = 0L;
        *(long*)((int)t + 8) = 0L;
        *(int*)((int)t + 40) = 0;
        *(float*)((int)t + 52) = 0f;
        *(float*)((int)t + 48) = 0f;
        *(float*)((int)t + 44) = 0f;
        *(long*)((int)t + 32) = (*(long*)t) >> 1;
        *(int*)((int)t + 56) = 1;
        // Returns the same pointer for use in an expression.
        return t;
    }

    internal unsafe static void updateTimer(CTimer* t)
    {
        // A nonzero flag at +56 leaves every field untouched, so total time and frame counts
        // freeze while it is set.
        if (*(int*)((int)t + 56) == 0)
        {
            QueryPerformanceCounter((_LARGE_INTEGER*)((int)t + 8));
            long current_time = *(long*)((int)t + 8);
            float frequency = *(long*)t;
            // The delta is the counter difference divided by ticks per second. With a frequency of
            // 1,000,000, a previous counter of 2,000,000 and a current counter of 2,016,667, delta
            // is 0.016667 seconds. It is stored at +48 and added to the total at +44.
            float delta_time = (current_time - *(long*)((int)t + 16)) / frequency;
            *(float*)((int)t + 48) = delta_time;
            *(float*)((int)t + 44) += delta_time;
            *(int*)((int)t + 40) = (*(int*)((int)t + 40)) + 1;
            uint frame_count = (uint)(*(int*)((int)t + 40));
            long last_time_updated = (*(long*)((int)t + 24));
            // Refreshes the rate once at least half a second of ticks has passed. With a frequency
            // of 1,000,000 the threshold is 500,000 ticks, and 30 frames over 0.5 seconds give 30
            // / 0.5 = 60 at +52. The frame count then restarts from zero and the refresh time
            // moves to now.
            if ((current_time - last_time_updated) >= (*(long*)((int)t + 32)))
            {
                *(float*)((int)t + 52) = (float)frame_count / ((float)((float)current_time / frequency) - (float)((float)last_time_updated / frequency));
                *(long*)((int)t + 24) = current_time;
                *(int*)((int)t + 40) = 0;
            }
            *(long*)((int)t + 16) = current_time;
        }
    }

    /// <summary>
    /// Points the cursor at +4 back at the head node. Code that walks a list through the cursor
    /// calls this before starting again from the front.
    /// </summary>
    internal unsafe static void resetListIterator(PSLinkedList* t)
    {
        *(int*)((int)t + 4) = *(int*)t;
    }

    /// <summary>
    /// Reads the grid pointer stored in the application structure. The grid is not created here.
    /// </summary>
    internal unsafe static PSGrid* getGrid(PSGridApplication* t)
    {
        return *(PSGrid**)((int)t + 4816);
    }

    /// <summary>
    /// +20 is the second list that initializeGrid allocates, the same one addActiveObject appends
    /// to.
    /// </summary>
    internal unsafe static PSLinkedList* getActiveObjects(PSGrid* t)
    {
        return *(PSLinkedList**)((int)t + 20);
    }

    internal unsafe static void initializeMutexEp()
    {
        ep = CreateMutexA(null, 0, null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool isUnitOfType(PSUnit* t, int type)
    {
        // Compares the int at +312 with the requested type and gives true only on an exact match.
        return *(int*)((int)t + 312) == type;
    }

    internal unsafe static void initializeCamera()
    {
        // Allocates the 100-byte camera structure and fills default position, target and up-style
        // fields when the allocation succeeds.
        PSCamera* camera_allocation = (PSCamera*)@new(100u);
        if (camera_allocation != null)
        {
            *(float*)((int)camera_allocation + 64) = 0f;
            *(float*)((int)camera_allocation + 68) = 10f;
            *(float*)((int)camera_allocation + 72) = 15f;
            *(float*)((int)camera_allocation + 84) = 0f;
            *(float*)((int)camera_allocation + 80) = 0f;
            *(float*)((int)camera_allocation + 76) = 0f;
            *(float*)((int)camera_allocation + 96) = 0f;
            *(float*)((int)camera_allocation + 88) = 0f;
            *(float*)((int)camera_allocation + 92) = 1f;
        }
        // The static camera pointer is set here. The fields are then written from cameraTargetX
        // and cameraTargetZ at a height of 25, so those statics must hold the wanted values before
        // this runs. +76 to +84 are zeroed, and +88 to +96 end as 0, 0, 1.
        camera = camera_allocation;
        *(float*)((int)camera + 64) = cameraTargetX;
        *(float*)((int)camera + 68) = 25f;
        *(float*)((int)camera + 72) = cameraTargetZ;
        *(float*)((int)camera + 76) = 0f;
        *(float*)((int)camera + 80) = 0f;
        *(float*)((int)camera + 84) = 0f;
        *(float*)((int)camera + 88) = 0f;
        *(float*)((int)camera + 92) = 0f;
        *(float*)((int)camera + 96) = 1f;
    }

    internal unsafe static void initializeMutexEv()
    {
        // Same pattern as initializeMutexCy, storing the handle in ev.
        ev = CreateMutexA(null, 0, null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool isMarked(PSGridPosition* t)
    {
        // Byte +24 is the marked flag. initializeGridPosition clears it, and any nonzero value
        // counts as marked.
        return *(byte*)((int)t + 24) != 0;
    }

    internal unsafe static int getMovementCost(PSGridPosition* t)
    {
        // The accumulated cost from the search start, written by updateMovementCost.
        return *(int*)((int)t + 32);
    }

    internal unsafe static int getHeuristicCost(PSGridPosition* t)
    {
        // The estimated remaining cost, written by updateHeuristicCost.
        return *(int*)((int)t + 36);
    }

    internal unsafe static void initializeListFi()
    {
        // Creates an empty list, head and cursor both zero, and stores it in the static fi.
        // Calling this again replaces the earlier list pointer.
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        fi = pslinkedlist_allocation;
    }

    internal unsafe static void initializeMutexFl()
    {
        fl = CreateMutexA(null, 0, null);
    }

    internal unsafe static void initializeMutexFs()
    {
        fs = CreateMutexA(null, 0, null);
    }

    /// <summary>
    /// Initializes a grid in place: the ints at +4, +8 and +12 are zeroed and two empty lists are
    /// created. Offset 0 is left as the caller gave it.
    /// </summary>
    internal unsafe static PSGrid* initializeGrid(PSGrid* t)
    {
        *(int*)((int)t + 4) = 0;
        *(int*)((int)t + 8) = 0;
        *(int*)((int)t + 12) = 0;
        // The list at +16 holds every object added through addObject and removeObject.
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        *(int*)((int)t + 16) = (int)pslinkedlist_allocation;
        // The list at +20 holds active objects and is what getActiveObjects returns.
        PSLinkedList* pslinkedlist_allocation2 = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation2 != null)
        {
            *(int*)pslinkedlist_allocation2 = 0;
            *(int*)((int)pslinkedlist_allocation2 + 4) = 0;
        }
        *(int*)((int)t + 20) = (int)pslinkedlist_allocation2;
        return t;
    }

    internal unsafe static void addObject(PSGrid* t, PSGridObject* @object)
    {
        // Appends the object pointer. Adding the same object twice gives two nodes, and
        // removeObject takes out only the first one it finds.
        addToList(*(PSLinkedList**)((int)t + 16), (void*)@object);
    }

    internal unsafe static void removeObject(PSGrid* t, PSGridObject* @object)
    {
        // Matches by pointer identity. An object not in the list is ignored, and the object itself
        // is not freed.
        removeFromList(*(PSLinkedList**)((int)t + 16), (void*)@object);
    }

    internal unsafe static void addActiveObject(PSGrid* t, PSGridObject* @object)
    {
        // Appends to the active list only. The object is not added to the +16 list.
        addToList(*(PSLinkedList**)((int)t + 20), (void*)@object);
    }

    internal unsafe static void initializeMutexFv()
    {
        fv = CreateMutexA(null, 0, null);
    }

    internal unsafe static void initializeWorldTransform(PSWorldTransform* t)
    {
        // A new transform gets the same identity state that resetWorldTransform produces.
        resetWorldTransform(t);
    }

    internal unsafe static void initializeMutexFz()
    {
        fz = CreateMutexA(null, 0, null);
    }

    internal unsafe static void handleObjectEvent(PSGridObject* t, PSEvent* _event)
    {
        *(int*)((int)t + 288) = (int)handleStateEvent(*(PSState**)((int)t + 288), _event);
    }

    internal unsafe static void initializeMutexGc()
    {
        gc = CreateMutexA(null, 0, null);
    }

    /// <summary>
    /// Grid position layout: floats at +4 and +8, the int coordinates at +12 and +16 used by the
    /// cost methods, a list at +20, the marked flag at +24 and another flag at +25. The parent
    /// pointer is at +28, the movement cost at +32 and the heuristic cost at +36. Everything starts
    /// at zero, with no parent and an empty list.
    /// </summary>
    internal unsafe static PSGridPosition* initializeGridPosition(PSGridPosition* t)
    {
        *(float*)((int)t + 8) = 0f;
        *(float*)((int)t + 4) = 0f;
        *(int*)((int)t + 16) = 0;
        *(int*)((int)t + 12) = 0;
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        *(int*)((int)t + 20) = (int)pslinkedlist_allocation;
        *(byte*)((int)t + 24) = 0;
        *(byte*)((int)t + 25) = 0;
        *(int*)((int)t + 36) = 0;
        *(int*)((int)t + 32) = 0;
        *(int*)((int)t + 28) = 0;
        return t;
    }

    internal unsafe static int getStepCost(PSGridPosition* t, PSGridPosition* referencePosition)
    {
        // A step costs 14 only when both coordinates differ and 10 otherwise. (3,4) to (4,5) costs
        // 14, and (3,4) to (3,5) costs 10. The same cell also costs 10, because neither coordinate
        // differs.
        if ((*(int*)((int)t + 12) != *(int*)((int)referencePosition + 12) && *(int*)((int)t + 16) != *(int*)((int)referencePosition + 16)))
        {
            return 14;
        }
        return 10;
    }

    /// <summary>
    /// The movement cost at +32 is the reference's movement cost plus the step cost toward the
    /// reference.
    /// </summary>
    internal unsafe static int updateMovementCost(PSGridPosition* t, PSGridPosition* referencePosition)
    {
        int cost;
        // Uses the same 10/14 rule as getStepCost, repeated inline rather than called.
        if ((*(int*)((int)t + 12) != *(int*)((int)referencePosition + 12) && *(int*)((int)t + 16) != *(int*)((int)referencePosition + 16)))
        {
            cost = 14;
        }
        else
        {
            cost = 10;
        }
        // With a reference cost of 30 and a step that changes both coordinates, the stored cost is
        // 30 + 14 = 44. The reference's cost must already be set, or the result builds on a stale
        // value.
        cost += *(int*)((int)referencePosition + 32);
        *(int*)((int)t + 32) = cost;
        return cost;
    }

    internal unsafe static int updateHeuristicCost(PSGridPosition* t, PSGridPosition* referencePosition)
    {
        // Manhattan distance in grid steps, scaled by 10 to match the step costs. With t at (2,3)
        // and the reference at (5,7), this gives (|7-3| + |5-2|) * 10 = 70, which is stored at
        // +36.
        int cost = (Math.Abs(*(int*)((int)referencePosition + 16) - *(int*)((int)t + 16)) + Math.Abs(*(int*)((int)referencePosition + 12) - *(int*)((int)t + 12))) * 10;
        *(int*)((int)t + 36) = cost;
        return cost;
    }

    internal unsafe static void addToList(PSLinkedList* t, void* element)
    {
        // Each node is 12 bytes: next at +0, previous at +4 and the element pointer at +8. Only
        // the pointer is stored, so the element is shared, not copied.
        PSLinkedNode* new_node = (PSLinkedNode*)@new(12u);
        if (new_node != null)
        {
            *(int*)new_node = 0;
            *(int*)((int)new_node + 4) = 0;
            *(void**)((int)new_node + 8) = null;
        }
        *(int*)((int)new_node + 8) = (int)element;
        // An empty list makes the node both head and cursor. Later appends leave the cursor where
        // it was.
        uint first = (uint)(*(int*)t);
        if (0u == first)
        {
            *(int*)t = (int)new_node;
            *(int*)((int)t + 4) = (int)new_node;
        }
        else
        {
            // No tail pointer is kept, so every append walks from the head to the last node. The
            // cost grows with the list length.
            PSLinkedNode* last = (PSLinkedNode*)first;
            while (*(int*)last != 0)
            {
                last = *(PSLinkedNode**)last;
            }
            *(int*)last = (int)new_node;
            *(int*)new_node = 0;
            *(int*)((int)new_node + 4) = (int)last;
        }
    }

    internal unsafe static void insertIntoList(PSLinkedList* t, void* element, int index)
    {
        // A negative index becomes 0, meaning insert at the front. The count check is skipped in
        // that case.
        if (index < 0)
        {
            index = 0;
        }
        else
        {
            int count = 0;
            PSLinkedNode* node_in_list = *(PSLinkedNode**)t;
            while (node_in_list != null)
            {
                count++;
                node_in_list = *(PSLinkedNode**)node_in_list;
            }
            // An index at or past the end appends instead. In a three-element list, indices 3, 10
            // and larger all go to the tail.
            if (index >= count)
            {
                addToList(t, element);
                return;
            }
        }
        PSLinkedNode* new_node = (PSLinkedNode*)@new(12u);
        if (new_node != null)
        {
            *(int*)new_node = 0;
            *(int*)((int)new_node + 4) = 0;
            *(void**)((int)new_node + 8) = null;
        }
        *(int*)((int)new_node + 8) = (int)element;
        uint first = (uint)(*(int*)t);
        // An empty list takes the node as head and cursor. This branch is reached with index 0 or
        // a negative index.
        if (0u == first)
        {
            *(int*)t = (int)new_node;
            *(int*)((int)t + 4) = (int)new_node;
            return;
        }
        PSLinkedNode* node = (PSLinkedNode*)first;
        // Walks index steps from the head, and the new node is linked before the node reached.
        // Inserting at index 1 into A, B, C stops at B and gives A, new, B, C.
        for (int i = 0; i < index; i++)
        {
            node = *(PSLinkedNode**)node;
        }
        PSLinkedNode* previous = *(PSLinkedNode**)((int)node + 4);
        *(int*)new_node = (int)node;
        *(int*)((int)new_node + 4) = (int)previous;
        *(int*)((int)node + 4) = (int)new_node;
        if (previous != null)
        {
            *(int*)previous = (int)new_node;
        }
        // Inserting before the head makes the new node the head. The cursor at +4 is not changed.
        if (node == (PSLinkedNode*)first)
        {
            *(int*)t = (int)new_node;
        }
    }

    internal unsafe static void removeFromList(PSLinkedList* t, void* element)
    {
        PSLinkedNode* pslinkednode = *(PSLinkedNode**)t;
        // Finds the first node whose element pointer equals the argument. Only addresses are
        // compared, not contents, and later duplicates stay.
        while (pslinkednode != null && element != *(void**)((int)pslinkednode + 8))
        {
            pslinkednode = *(PSLinkedNode**)pslinkednode;
        }
        if (pslinkednode != null)
        {
            PSLinkedNode* left = *(PSLinkedNode**)((int)pslinkednode + 4);
            PSLinkedNode* right = *(PSLinkedNode**)pslinkednode;
            if (left != null)
            {
                *(int*)left = (int)right;
            }
            if (right != null)
            {
                *(int*)((int)right + 4) = (int)left;
            }
            // Removing the head moves the head to its successor. Removing the only node leaves the
            // list empty.
            if (pslinkednode == (PSLinkedNode*)((uint)(*(int*)t)))
            {
                *(int*)t = (int)right;
            }
            *(int*)((int)t + 4) = *(int*)t;
            // Frees only the node. The element it referred to is left for the caller to manage.
            delete((void*)pslinkednode);
        }
    }

    internal unsafe static int getListCount(PSLinkedList* t)
    {
        // Counts by walking the whole list. An empty list gives 0.
        int count = 0;
        PSLinkedNode* node_in_list = *(PSLinkedNode**)t;
        while (node_in_list != null)
        {
            count++;
            node_in_list = *(PSLinkedNode**)node_in_list;
        }
        return count;
    }

    internal unsafe static void* getLastElement(PSLinkedList* t)
    {
        // Starts from the cursor at +4, not the head, and walks forward to the tail. The result is
        // the last element reachable from the cursor, and a null cursor gives null even if the
        // list has nodes.
        PSLinkedNode* last = *(PSLinkedNode**)((int)t + 4);
        if (last != null)
        {
            while (*(PSLinkedNode**)last != null)
            {
                last = *(PSLinkedNode**)last;
            }
            return *(void**)((int)last + 8);
        }
        return null;
    }

    internal unsafe static PSLinkedList* copyList(PSLinkedList* t)
    {
        // The copy is shallow: new nodes are made, but they point at the same elements as the
        // source.
        PSLinkedList* new_list = (PSLinkedList*)@new(8u);
        if (new_list != null)
        {
            *(int*)new_list = 0;
            *(int*)((int)new_list + 4) = 0;
        }
        PSLinkedNode* node_in_list = *(PSLinkedNode**)t;
        while (node_in_list != null)
        {
            addToList(new_list, *(void**)((int)node_in_list + 8));
            node_in_list = *(PSLinkedNode**)node_in_list;
        }
        *(int*)((int)new_list + 4) = *(int*)new_list;
        return new_list;
    }

    internal static float getDistance(float x1, float y1, float x2, float y2)
    {
        // Euclidean distance between the two points. (0,0) to (3,4) gives 9 + 16 = 25, and 25 to
        // the power 0.5 is 5.
        float y_squared = (float)Math.Pow((float)(y2 - y1), 2.0);
        float x_squared = (float)Math.Pow((float)(x2 - x1), 2.0);
        return (float)Math.Pow((float)(x_squared + y_squared), 0.5);
    }

    /// <summary>
    /// Asin only covers -pi/2 to pi/2. For negative x the angle is mirrored and offset by pi to
    /// reach the left half-plane, and the result is negated. For x = y = 0 the length is zero and
    /// the result is NaN.
    /// </summary>
    internal static float getAngle(float x, float y)
    {
        float x_squared = x * x;
        float y_squared = y * y;
        float length = (float)Math.Sqrt((float)(y_squared + x_squared));
        float angle = (float)Math.Asin((float)(y / length));
        float sign = 1f;
        float offset = 0f;
        if (x < 0f)
        {
            sign = -1f;
            offset = (float)Math.PI;
        }
        // For x = 1, y = 1, asin(0.7071) is pi/4 and the result is -pi/4. For x = -1, y = 0,
        // asin(0) is 0, the sign is -1 and the offset is pi, so the result is -(0 + pi) = -pi.
        return -(sign * angle + offset);
    }

    /// <summary>
    /// The pointer fields are zeroed before loadMesh runs so it starts from a known state. The id is
    /// set afterwards, and the fields at +20 and +24 are cleared last.
    /// </summary>
    internal unsafe static PSMesh* initializeMesh(PSMesh* t, IDirect3DDevice9* pDevice, sbyte* filename, sbyte* id)
    {
        *(int*)t = 0;
        *(int*)((int)t + 4) = 0;
        *(int*)((int)t + 8) = 0;
        *(int*)((int)t + 12) = 0;
        // The id pointer at +16 is stored as given, not copied, so the caller's string must stay
        // valid for the mesh's life.
        loadMesh(t, pDevice, filename);
        *(int*)((int)t + 16) = (int)id;
        *(int*)((int)t + 20) = 0;
        *(int*)((int)t + 24) = 0;
        return t;
    }

    internal unsafe static void initializeMeshList()
    {
        // Replaces meshList with a new empty list. Calling it again drops the reference to meshes
        // registered earlier.
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        meshList = pslinkedlist_allocation;
    }

    /// <summary>
    /// Meshes are appended to the shared list meshList, so initializeMeshList must run first.
    /// </summary>
    internal unsafe static void registerMesh(PSMesh* mesh)
    {
        addToList(meshList, (void*)mesh);
    }

    internal unsafe static void initializeMutexHi()
    {
        // Same pattern as initializeMutexCy, storing the handle in hi.
        hi = CreateMutexA(null, 0, null);
    }

    internal unsafe static void buildPath(PSPath* t, PSGridPosition* destinationPosition)
    {
        // A null destination leaves the path unchanged.
        if (destinationPosition != null)
        {
            PSGridPosition* node = destinationPosition;
            do
            {
                // The path is used as a linked list. Each position goes in at index 0 while
                // walking parent pointers at +28, so the finished list runs from the start side to
                // the destination.
                insertIntoList((PSLinkedList*)t, (void*)node, 0);
                node = *(PSGridPosition**)((int)node + 28);
            }
            while (node != null && 0 != (*(int*)((int)node + 28)));
            *(int*)((int)t + 4) = *(int*)t;
        }
    }

    /// <summary>
    /// Stores the name pointer at +0 without copying it. It then creates two empty lists: the one
    /// at +4 holds transitions, as addStateTransition shows, and the other is at +8.
    /// </summary>
    internal unsafe static PSState* initializeState(PSState* t, sbyte* _name)
    {
        *(int*)t = (int)_name;
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        *(int*)((int)t + 8) = (int)pslinkedlist_allocation;
        PSLinkedList* pslinkedlist_allocation2 = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation2 != null)
        {
            *(int*)pslinkedlist_allocation2 = 0;
            *(int*)((int)pslinkedlist_allocation2 + 4) = 0;
        }
        *(int*)((int)t + 4) = (int)pslinkedlist_allocation2;
        return t;
    }

    internal unsafe static void addStateTransition(PSState* t, sbyte* eventType, PSState* nextState)
    {
        // A transition is an 8-byte record: the event type pointer at +0 and the next state at +4.
        // Both are pointers to caller-owned data.
        PSStateTransition* pSStateTransition = (PSStateTransition*)@new(8u);
        if (pSStateTransition != null)
        {
            *(int*)pSStateTransition = (int)eventType;
            *(int*)((int)pSStateTransition + 4) = (int)nextState;
        }
        // Transitions are appended in the order they are added, and duplicates are kept.
        addToList(*(PSLinkedList**)((int)t + 4), (void*)pSStateTransition);
    }

    internal unsafe static void initializeListHm()
    {
        // Same empty-list setup as initializeListFi, stored in hm.
        PSLinkedList* pslinkedlist_allocation = (PSLinkedList*)@new(8u);
        if (pslinkedlist_allocation != null)
        {
            *(int*)pslinkedlist_allocation = 0;
            *(int*)((int)pslinkedlist_allocation + 4) = 0;
        }
        hm = pslinkedlist_allocation;
    }

    internal unsafe static void initializeMutexHr()
    {
        // Same pattern as initializeMutexCy, storing the handle in hr.
        hr = CreateMutexA(null, 0, null);
    }

    internal unsafe static void initializeMutexHw()
    {
        hw = CreateMutexA(null, 0, null);
    }

    /// <summary>
    /// Sets four consecutive 4x4 float matrices, at bytes 0, 64, 128 and 192, to identity: 1 at
    /// byte offsets 0, 20, 40 and 60 of each block, and 0 in the other twelve floats. It then
    /// zeroes the three floats at 256, 260 and 264. The structure must therefore span at least 268
    /// bytes.
    /// </summary>
    internal unsafe static void resetWorldTransform(PSWorldTransform* t)
    {
        *(float*)((int)t + 56) = 0f;
        *(float*)((int)t + 52) = 0f;
        *(float*)((int)t + 48) = 0f;
        *(float*)((int)t + 44) = 0f;
        *(float*)((int)t + 36) = 0f;
        *(float*)((int)t + 32) = 0f;
        *(float*)((int)t + 28) = 0f;
        *(float*)((int)t + 24) = 0f;
        *(float*)((int)t + 16) = 0f;
        *(float*)((int)t + 12) = 0f;
        *(float*)((int)t + 8) = 0f;
        *(float*)((int)t + 4) = 0f;
        *(float*)((int)t + 60) = 1f;
        *(float*)((int)t + 40) = 1f;
        *(float*)((int)t + 20) = 1f;
        *(float*)t = 1f;
        *(float*)((int)t + 56 + 64) = 0f;
        *(float*)((int)t + 52 + 64) = 0f;
        *(float*)((int)t + 48 + 64) = 0f;
        *(float*)((int)t + 44 + 64) = 0f;
        *(float*)((int)t + 36 + 64) = 0f;
        *(float*)((int)t + 32 + 64) = 0f;
        *(float*)((int)t + 28 + 64) = 0f;
        *(float*)((int)t + 24 + 64) = 0f;
        *(float*)((int)t + 16 + 64) = 0f;
        *(float*)((int)t + 12 + 64) = 0f;
        *(float*)((int)t + 8 + 64) = 0f;
        *(float*)((int)t + 4 + 64) = 0f;
        *(float*)((int)t + 60 + 64) = 1f;
        *(float*)((int)t + 40 + 64) = 1f;
        *(float*)((int)t + 20 + 64) = 1f;
        *(float*)((int)t + 64) = 1f;
        *(float*)((int)t + 56 + 128) = 0f;
        *(float*)((int)t + 52 + 128) = 0f;
        *(float*)((int)t + 48 + 128) = 0f;
        *(float*)((int)t + 44 + 128) = 0f;
        *(float*)((int)t + 36 + 128) = 0f;
        *(float*)((int)t + 32 + 128) = 0f;
        *(float*)((int)t + 28 + 128) = 0f;
        *(float*)((int)t + 24 + 128) = 0f;
        *(float*)((int)t + 16 + 128) = 0f;
        *(float*)((int)t + 12 + 128) = 0f;
        *(float*)((int)t + 8 + 128) = 0f;
        *(float*)((int)t + 4 + 128) = 0f;
        *(float*)((int)t + 60 + 128) = 1f;
        *(float*)((int)t + 40 + 128) = 1f;
        *(float*)((int)t + 20 + 128) = 1f;
        *(float*)((int)t + 128) = 1f;
        *(float*)((int)t + 56 + 192) = 0f;
        *(float*)((int)t + 52 + 192) = 0f;
        *(float*)((int)t + 48 + 192) = 0f;
        *(float*)((int)t + 44 + 192) = 0f;
        *(float*)((int)t + 36 + 192) = 0f;
        *(float*)((int)t + 32 + 192) = 0f;
        *(float*)((int)t + 28 + 192) = 0f;
        *(float*)((int)t + 24 + 192) = 0f;
        *(float*)((int)t + 16 + 192) = 0f;
        *(float*)((int)t + 12 + 192) = 0f;
        *(float*)((int)t + 8 + 192) = 0f;
        *(float*)((int)t + 4 + 192) = 0f;
        *(float*)((int)t + 60 + 192) = 1f;
        *(float*)((int)t + 40 + 192) = 1f;
        *(float*)((int)t + 20 + 192) = 1f;
        *(float*)((int)t + 192) = 1f;
        *(float*)((int)t + 264) = 0f;
        *(float*)((int)t + 260) = 0f;
        *(float*)((int)t + 256) = 0f;
    }

    internal unsafe static void initializeMutexIc()
    {
        // Same pattern as initializeMutexCy, storing the handle in ic.
        ic = CreateMutexA(null, 0, null);
    }
}
