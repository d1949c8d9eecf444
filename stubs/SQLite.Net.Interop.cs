// Stand-in for the namespace of SQLite.Net-PCL, which no registry here serves: Mymenu2 names it in a using and calls nothing of it.
namespace SQLite.Net.Interop
{
}
