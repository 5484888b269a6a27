public class GuitarEvent : TripleEvent {
}
