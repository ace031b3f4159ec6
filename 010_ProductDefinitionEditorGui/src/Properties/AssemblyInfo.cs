using System.Runtime.CompilerServices;

// The tests drive the main window's internal state and rules.
[assembly: InternalsVisibleTo("ProductDefinitionEditorGui.Tests")]
