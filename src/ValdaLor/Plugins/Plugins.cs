// ValdaLor's plug-ins are not in the repository and nothing of them is called; the namespace is
// kept for the files that import it.
namespace ValdaLor.Plugins
{
}
