/*
 * The tests reach the program's internal classes (tray, strings, start-up) directly.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]
