// Win's internal classes (SR, the customizer locator) are tried by its test project.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Win.Tests")]
