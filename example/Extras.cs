// The host's part of the engine (a stand-in, as the engine is): the scenes no build holds, reached
// with --scene: the setup menu, the equation tester, the physics car and the node checker.
using UnityEngine;
using static Scenes;

public static class Extras
{
	public static void SetupMenu() { }
	public static void EquationTester() { }
	public static void PhysicsCar() { }
	public static void NodeChecker() { }
}
