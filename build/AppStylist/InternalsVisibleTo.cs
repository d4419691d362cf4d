using System.Runtime.CompilerServices;

// The tests reach the AppStylist's internal dialogs, strings and options.
[assembly: InternalsVisibleTo("AppStylist.Tests")]
