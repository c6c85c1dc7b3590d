using System.Runtime.CompilerServices;

// The tests reach Program.mainInstance, the form that the cells and the settings dialog use.
[assembly: InternalsVisibleTo("Xrw.Tests")]
