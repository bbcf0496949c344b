using System.Runtime.CompilerServices;

// The tests reach the FAT structures and the card creator, which are internal.
[assembly: InternalsVisibleTo("Tests")]
