/*
 * Builds a four-step route of grid positions, each linked back to the one before, scores each
 * step, and prints the path that buildPath assembles from the destination. It then links two
 * states by a "move" transition, parks a unit in the first one, and sends the unit a "move" event
 * so its state field ends at the second.
 */
using System;
using System.Runtime.InteropServices;

// Scores a short route on the grid, builds its path, and moves a unit from "idle" to "walking".
internal static unsafe class Example
{
    private static void Main()
    {
        int[,] route = { { 0, 0 }, { 1, 1 }, { 2, 1 }, { 3, 2 } };
        PSGridPosition*[] positions = new PSGridPosition*[route.GetLength(0)];
        for (int i = 0; i < positions.Length; i++)
        {
            positions[i] = Module1.initializeGridPosition((PSGridPosition*)Module1.@new(40u));
            *(int*)((int)positions[i] + 12) = route[i, 0];
            *(int*)((int)positions[i] + 16) = route[i, 1];
            *(int*)((int)positions[i] + 28) = i > 0 ? (int)positions[i - 1] : 0;
        }
        PSGridPosition* destination = positions[positions.Length - 1];
        for (int i = 1; i < positions.Length; i++)
        {
            // Each movement cost builds on its predecessor's, so the loop has to run in route
            // order.
            Module1.updateMovementCost(positions[i], positions[i - 1]);
            Module1.updateHeuristicCost(positions[i], destination);
        }
        PSPath* path = (PSPath*)Module1.@new(8u);
        *(int*)path = 0;
        *(int*)((int)path + 4) = 0;
        Module1.buildPath(path, destination);
        // Offset 0 of a node holds the next node and offset 8 holds the position. The start is not
        // in the path, so the printed steps begin at (1,1).
        for (PSLinkedNode* node = *(PSLinkedNode**)path; node != null; node = *(PSLinkedNode**)node)
        {
            PSGridPosition* step = *(PSGridPosition**)((int)node + 8);
            Console.WriteLine($"step ({*(int*)((int)step + 12)},{*(int*)((int)step + 16)}) movement {Module1.getMovementCost(step)} heuristic {Module1.getHeuristicCost(step)}");
        }

        PSState* idle = Module1.initializeState((PSState*)Module1.@new(12u), (sbyte*)Marshal.StringToHGlobalAnsi("idle"));
        PSState* walking = Module1.initializeState((PSState*)Module1.@new(12u), (sbyte*)Marshal.StringToHGlobalAnsi("walking"));
        sbyte* move = (sbyte*)Marshal.StringToHGlobalAnsi("move");
        Module1.addStateTransition(idle, move, walking);
        PSGridObject* unit = (PSGridObject*)Module1.@new(316u);
        *(int*)((int)unit + 288) = (int)idle;
        // A state's first field is its name pointer, so two dereferences through offset 288 reach
        // the name.
        Console.WriteLine("unit state: " + new string(**(sbyte***)((int)unit + 288)));
        PSGridPositionEvent* moveEvent = Module1.initializeGridPositionEvent((PSGridPositionEvent*)Module1.@new(20u), move, false, destination);
        Module1.handleObjectEvent(unit, (PSEvent*)moveEvent);
        Console.WriteLine("after move: " + new string(**(sbyte***)((int)unit + 288)));
    }
}
