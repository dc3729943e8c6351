// Lets the tests make the engine assets an editor would (animation clips of a length, animator controllers with their clips).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Qualetro.Tests")]
