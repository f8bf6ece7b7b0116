/// <summary>
/// The globals that Module1.cs uses and the members it calls but does not hold. In the native
/// program the globals were made by the runtime before main; here the static constructor makes
/// them on the first use of Module1.
/// </summary>
internal partial class Module1
{
    internal unsafe static void* cy, ep, ev, fl, fs, fv, fz, gc, hi, hr, hw, ic;
    internal unsafe static PSLinkedList* fi, hm, meshList;
    internal unsafe static PSCamera* camera;
    internal static float cameraTargetX, cameraTargetZ;

    static Module1()
    {
        initializeMutexCy();
        initializeMutexEp();
        initializeMutexEv();
        initializeMutexFl();
        initializeMutexFs();
        initializeMutexFv();
        initializeMutexFz();
        initializeMutexGc();
        initializeMutexHi();
        initializeMutexHr();
        initializeMutexHw();
        initializeMutexIc();
        initializeListFi();
        initializeListHm();
        initializeMeshList();
        initializeCamera();
    }

    /// <summary>
    /// Walks the state's transitions at +4 from the head and returns the next state of the first
    /// one whose event type matches the event's type, compared as strings. With no match the
    /// state stays as it is.
    /// </summary>
    internal unsafe static PSState* handleStateEvent(PSState* t, PSEvent* _event)
    {
        PSLinkedNode* node = **(PSLinkedNode***)((int)t + 4);
        while (node != null)
        {
            PSStateTransition* transition = *(PSStateTransition**)((int)node + 8);
            if (new string(*(sbyte**)transition) == new string(*(sbyte**)_event))
            {
                return *(PSState**)((int)transition + 4);
            }
            node = *(PSLinkedNode**)node;
        }
        return t;
    }

    /// <summary>
    /// Loads the mesh into +0, its materials buffer into +4 and its material count into +12, in
    /// system memory (D3DXMESH_SYSTEMMEM). On failure the fields keep what initializeMesh wrote.
    /// </summary>
    internal unsafe static void loadMesh(PSMesh* t, IDirect3DDevice9* pDevice, sbyte* filename)
    {
        D3DXLoadMeshFromXA(filename, 0x110u, pDevice, null, (ID3DXBuffer**)((int)t + 4), null, (uint*)((int)t + 12), (ID3DXMesh**)t);
    }

    /// <summary>
    /// A stopped timer (the flag at +56 set) takes the counter as its last time at +16 and runs
    /// from there. A running timer is left as it is.
    /// </summary>
    internal unsafe static void startTimer(CTimer* t)
    {
        if (*(int*)((int)t + 56) != 0)
        {
            QueryPerformanceCounter((_LARGE_INTEGER*)((int)t + 16));
            *(int*)((int)t + 56) = 0;
        }
    }
}
