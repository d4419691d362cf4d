// Core's internal classes are tried by its test project.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Core.Tests")]
