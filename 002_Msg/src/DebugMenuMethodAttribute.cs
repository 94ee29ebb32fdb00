using System;

/// <summary>
/// Marks a debug menu listener method.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class DebugMenuMethodAttribute : System.Attribute
{
}
