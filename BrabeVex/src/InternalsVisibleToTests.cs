using System.Runtime.CompilerServices;

// The tests (tests/BrabeVex.Tests) reach the program's internal classes (Program, SoftwareRegistration, RavenClient...).
[assembly: InternalsVisibleTo("BrabeVex.Tests")]
