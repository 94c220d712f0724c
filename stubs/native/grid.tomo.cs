// Stand-in for the namespace grid.tomo of the native engine: the files name it in a using directive and use nothing from it.
namespace grid.tomo
{
}
