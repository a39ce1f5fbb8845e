/// <summary>
/// Called by MovementController when the object reaches its target.
/// </summary>
public delegate void OnCompleteCommand();
