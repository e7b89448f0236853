// ValdaLor's own resources and settings stand with the program's, in EasyAccounting.Properties
// (a second Resources or Settings here would make those names ambiguous where both namespaces are
// imported). The namespace is kept for the files that import it.
namespace ValdaLor.Properties
{
}
