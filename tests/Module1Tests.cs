/*
 * Exercises Module1 through the same raw offsets it uses. Small helpers allocate with
 * Module1.@new, clear blocks, copy text to ANSI, read a list into an array of its element words,
 * and build grid positions with a column, row and parent. Each test then sets fields directly,
 * calls Module1, and checks the words it expects to have changed.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

/// <summary>
/// Tests of each part of Module1, run through Module1 as its static constructor leaves it.
/// </summary>
public unsafe class Module1Tests
{
    private static void* Zeroed(uint size)
    {
        byte* block = (byte*)Module1.@new(size);
        for (uint i = 0; i < size; i++)
        {
            block[i] = 0;
        }
        return block;
    }

    /// <summary>
    /// Makes a null-terminated ANSI copy in unmanaged memory. The state code compares such text by
    /// content, not by address.
    /// </summary>
    private static sbyte* Text(string text)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(text);
    }

    /// <summary>
    /// Sizes the array by getListCount, then follows the next pointer at offset 0 of each node and
    /// takes the element word at offset 8.
    /// </summary>
    private static int[] Elements(PSLinkedList* list)
    {
        int[] elements = new int[Module1.getListCount(list)];
        PSLinkedNode* node = *(PSLinkedNode**)list;
        for (int i = 0; node != null; i++, node = *(PSLinkedNode**)node)
        {
            elements[i] = *(int*)((int)node + 8);
        }
        return elements;
    }

    /// <summary>
    /// Puts the column at 12, the row at 16 and the parent at 28, the same layout Example fills.
    /// buildPath follows the parent field.
    /// </summary>
    private static PSGridPosition* Position(int column, int row, PSGridPosition* parent)
    {
        PSGridPosition* position = Module1.initializeGridPosition((PSGridPosition*)Module1.@new(40u));
        *(int*)((int)position + 12) = column;
        *(int*)((int)position + 16) = row;
        *(int*)((int)position + 28) = (int)parent;
        return position;
    }

    // The linked list.
    [Fact]
    public void ListInsertsRemovesCopiesAndWalksFromTheIterator()
    {
        // Eight zeroed bytes make an empty list, with the head at 0 and, at 4, the word that
        // getLastElement starts from.
        PSLinkedList* list = (PSLinkedList*)Zeroed(8u);
        Module1.addToList(list, (void*)1);
        Module1.addToList(list, (void*)2);
        // Trace: the two appends give [1,2]. Index -2 goes to the front, giving [3,1,2]. Index 1
        // puts 4 second, giving [3,4,1,2]. Index 9 is past the end, so 5 is appended.
        Module1.insertIntoList(list, (void*)3, -2);
        Module1.insertIntoList(list, (void*)4, 1);
        Module1.insertIntoList(list, (void*)5, 9);
        Assert.Equal(new[] { 3, 4, 1, 2, 5 }, Elements(list));
        Assert.Equal(5, Module1.getListCount(list));

        // Removing a value the list does not hold leaves it unchanged.
        Module1.removeFromList(list, (void*)7);
        Assert.Equal(new[] { 3, 4, 1, 2, 5 }, Elements(list));
        Module1.removeFromList(list, (void*)3);
        Assert.Equal(new[] { 4, 1, 2, 5 }, Elements(list));

        // The copy has its own nodes, so its head differs from the original's, and its word at 4
        // starts at its own head.
        PSLinkedList* copy = Module1.copyList(list);
        Assert.Equal(Elements(list), Elements(copy));
        Assert.NotEqual(*(int*)list, *(int*)copy);
        Assert.Equal(*(int*)copy, *(int*)((int)copy + 4));

        Assert.Equal(5, (int)Module1.getLastElement(list));
        *(int*)((int)list + 4) = 0;
        Assert.True(Module1.getLastElement(list) == null);
    }

    // The grid of objects.
    [Fact]
    public void GridKeepsAllObjectsApartFromActiveObjects()
    {
        PSGrid* grid = Module1.initializeGrid((PSGrid*)Module1.@new(24u));
        Module1.addObject(grid, (PSGridObject*)1);
        Module1.addObject(grid, (PSGridObject*)2);
        Module1.addActiveObject(grid, (PSGridObject*)2);
        // removeObject takes 2 only out of the all-objects list at offset 16. The active list
        // still holds it.
        Module1.removeObject(grid, (PSGridObject*)2);
        Assert.Equal(new[] { 1 }, Elements(*(PSLinkedList**)((int)grid + 16)));
        Assert.Equal(new[] { 2 }, Elements(Module1.getActiveObjects(grid)));
    }

    // Path costs.
    [Fact]
    public void PathScoringAddsStepsToTheParentsCost()
    {
        PSGridPosition* origin = Position(0, 0, null);
        // A diagonal step costs 14 and a straight step costs 10.
        Assert.Equal(14, Module1.getStepCost(Position(1, 1, null), origin));
        Assert.Equal(10, Module1.getStepCost(Position(1, 0, null), origin));

        *(int*)((int)origin + 32) = 10;
        PSGridPosition* diagonal = Position(1, 1, origin);
        Assert.Equal(24, Module1.updateMovementCost(diagonal, origin));
        Assert.Equal(24, Module1.getMovementCost(diagonal));

        PSGridPosition* from = Position(2, 3, null);
        // From (2,3) to (5,7) the expected 70 equals (3 + 4) * 10, that is, ten for each column
        // and row apart.
        Assert.Equal(70, Module1.updateHeuristicCost(from, Position(5, 7, null)));
        Assert.Equal(70, Module1.getHeuristicCost(from));

        Assert.False(Module1.isMarked(from));
        *(byte*)((int)from + 24) = 2;
        Assert.True(Module1.isMarked(from));
    }

    // Building a path.
    [Fact]
    public void BuildPathListsTheStepsAfterTheStart()
    {
        PSGridPosition* start = Position(0, 0, null);
        PSGridPosition* middle = Position(1, 0, start);
        PSGridPosition* destination = Position(2, 0, middle);
        PSPath* path = (PSPath*)Zeroed(8u);
        Module1.buildPath(path, destination);
        // The start is left out, so the path begins at middle, and its word at 4 is set to the
        // head.
        Assert.Equal(new[] { (int)middle, (int)destination }, Elements((PSLinkedList*)path));
        Assert.Equal(*(int*)path, *(int*)((int)path + 4));
    }

    // States and their transitions.
    [Fact]
    public void EventsMoveAUnitAlongTheFirstMatchingTransition()
    {
        PSState* idle = Module1.initializeState((PSState*)Module1.@new(12u), Text("idle"));
        PSState* walking = Module1.initializeState((PSState*)Module1.@new(12u), Text("walking"));
        PSState* running = Module1.initializeState((PSState*)Module1.@new(12u), Text("running"));
        Module1.addStateTransition(idle, Text("move"), walking);
        // Both transitions take "move". handleStateEvent returns the first match, so the unit goes
        // to walking, not to running.
        Module1.addStateTransition(idle, Text("move"), running);
        PSGridObject* unit = (PSGridObject*)Zeroed(316u);
        *(int*)((int)unit + 288) = (int)idle;

        PSGridPositionEvent* attack = (PSGridPositionEvent*)Module1.@new(20u);
        Module1.initializeGridPositionEvent(attack, Text("attack"), false, null);
        // No transition takes "attack", so the state at 288 stays idle.
        Module1.handleObjectEvent(unit, (PSEvent*)attack);
        Assert.Equal((int)idle, *(int*)((int)unit + 288));

        PSGridPositionEvent* move = (PSGridPositionEvent*)Module1.@new(20u);
        // This "move" text is a separate allocation, yet it still matches because event types are
        // compared as strings.
        Module1.initializeGridPositionEvent(move, Text("move"), false, Position(3, 4, null));
        Module1.handleObjectEvent(unit, (PSEvent*)move);
        Assert.Equal((int)walking, *(int*)((int)unit + 288));
    }

    // World transforms.
    [Fact]
    public void WorldTransformStartsAsIdentityMatrices()
    {
        PSWorldTransform* transform = (PSWorldTransform*)Module1.@new(268u);
        // Filling every word with 3 first shows that initialization writes each word checked
        // below.
        for (int offset = 0; offset < 268; offset += 4)
        {
            *(float*)((int)transform + offset) = 3f;
        }
        Module1.initializeWorldTransform(transform);
        for (int offset = 0; offset < 256; offset += 4)
        {
            // The first 256 bytes hold four 64-byte matrices. Within each matrix, cells 0, 5, 10
            // and 15 form the diagonal and must be 1, and the rest must be 0.
            int cell = offset % 64 / 4;
            Assert.Equal(cell % 5 == 0 ? 1f : 0f, *(float*)((int)transform + offset));
        }
        // The three floats after the matrices, at 256, 260 and 264, must all be zero.
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { *(float*)((int)transform + 256), *(float*)((int)transform + 260), *(float*)((int)transform + 264) });
        Assert.Equal(0f, Module1.getTransformX(transform));
        Assert.Equal(0f, Module1.getTransformZ(transform));
    }

    // Geometry.
    [Fact]
    public void GeometryMeasuresDistancesAndAngles()
    {
        Assert.Equal(5f, Module1.getDistance(0f, 0f, 3f, 4f));
        // The expected angles equal the negated atan2 of the second argument over the first:
        // atan2(1,1) is π/4 and atan2(1,-1) is 3π/4.
        Assert.Equal(-Math.PI / 4, Module1.getAngle(1f, 1f), 5);
        Assert.Equal(-3 * Math.PI / 4, Module1.getAngle(-1f, 1f), 5);
    }

    // Unit types.
    [Fact]
    public void UnitTypeIsReadAt312()
    {
        PSUnit* unit = (PSUnit*)Zeroed(316u);
        *(int*)((int)unit + 312) = 3;
        Assert.True(Module1.isUnitOfType(unit, 3));
        Assert.False(Module1.isUnitOfType(unit, 4));
    }

    // The frame timer.
    [Fact]
    public void TimerMeasuresFramesOnlyOnceStarted()
    {
        CTimer* timer = Module1.initializeTimer((CTimer*)Module1.@new(60u));
        // A fresh timer is stopped, so an update changes neither the frame time at 48 nor the
        // count at 40.
        Module1.updateTimer(timer);
        Assert.Equal(0f, *(float*)((int)timer + 48));
        Assert.Equal(0, *(int*)((int)timer + 40));

        // startTimer takes the counter as the last time. The update right after it and the one
        // after the 20 ms sleep leave a frame time of at least 0.01 s at 48, a value at 44 no
        // smaller, and a count of 1.
        Module1.startTimer(timer);
        Module1.updateTimer(timer);
        Thread.Sleep(20);
        Module1.updateTimer(timer);
        float frame = *(float*)((int)timer + 48);
        Assert.InRange(frame, 0.01f, 1f);
        Assert.True(*(float*)((int)timer + 44) >= frame);
        Assert.Equal(1, *(int*)((int)timer + 40));

        // After 600 ms more, the update puts a value from 1 to 4 at 52 and sets the count at 40
        // back to 0.
        Thread.Sleep(600);
        Module1.updateTimer(timer);
        Assert.InRange(*(float*)((int)timer + 52), 1f, 4f);
        Assert.Equal(0, *(int*)((int)timer + 40));
    }

    // The start, which makes the globals.
    [Fact]
    public void FirstUseMakesTheGlobals()
    {
        // Reading any static field runs the static constructor first, so all twelve mutex handles
        // are expected to be nonzero.
        int[] mutexes = { (int)Module1.cy, (int)Module1.ep, (int)Module1.ev, (int)Module1.fl, (int)Module1.fs, (int)Module1.fv, (int)Module1.fz, (int)Module1.gc, (int)Module1.hi, (int)Module1.hr, (int)Module1.hw, (int)Module1.ic };
        Assert.DoesNotContain(0, mutexes);
        Assert.Equal(0, Module1.getListCount(Module1.fi));
        Assert.Equal(0, Module1.getListCount(Module1.hm));
        // The camera is expected to hold the target x at 64, 25 at 68 and the target z at 72.
        Assert.Equal(Module1.cameraTargetX, *(float*)((int)Module1.camera + 64));
        Assert.Equal(25f, *(float*)((int)Module1.camera + 68));
        Assert.Equal(Module1.cameraTargetZ, *(float*)((int)Module1.camera + 72));
    }

    // Loading and registering meshes.
    [Fact]
    public void MeshLoadsFromAnXFileAndRegisters()
    {
        // A fresh GUID name keeps concurrent runs from sharing the file.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".x");
        // A text .x file holding one mesh with two materials, which is where the expected count of
        // 2 at offset 12 comes from.
        File.WriteAllText(file, "xof 0303txt 0032\nMesh box {\n MeshMaterialList {\n  2;\n  Material red {\n   1.0;0.0;0.0;1.0;;\n  }\n  Material blue {\n   0.0;0.0;1.0;1.0;;\n  }\n }\n}\n");
        sbyte* id = Text("box");
        PSMesh* mesh = Module1.initializeMesh((PSMesh*)Module1.@new(28u), null, Text(file), id);
        // The file is deleted right after loading, so the second initializeMesh below finds
        // nothing to load.
        File.Delete(file);
        Assert.NotEqual(0, *(int*)mesh);
        Assert.Equal(2, *(int*)((int)mesh + 12));
        // The id is kept as the same pointer that was passed in.
        Assert.Equal((int)id, *(int*)((int)mesh + 16));
        Module1.registerMesh(mesh);
        Assert.Contains((int)mesh, Elements(Module1.meshList));

        // This load fails, so the mesh word at 0 and the count at 12 keep the zeros initializeMesh
        // wrote.
        PSMesh* missing = Module1.initializeMesh((PSMesh*)Module1.@new(28u), null, Text(file), id);
        Assert.Equal(0, *(int*)missing);
        Assert.Equal(0, *(int*)((int)missing + 12));
    }
}
