using System.Runtime.CompilerServices;

// The tests reach the program's internal classes (LicenseManager and others).
[assembly: InternalsVisibleTo("EasyAccounting.Tests")]
