/// <summary>
/// Adds no members to TripleEvent; Scenes builds one as the Gitar event.
/// </summary>
public class GuitarEvent : TripleEvent {
}
