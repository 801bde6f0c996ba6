using System.Runtime.CompilerServices;

// The engine's events are internal; the host example and the tests subscribe to them as the
// product's main application did.
[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]
