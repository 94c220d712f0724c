// Stand-in for the Meta.Numerics library (not served by the package registries): the project's files import its namespaces below but call none of its members, so each namespace holds only a marker type that lets the imports resolve.
namespace Meta.Numerics
{
	internal static class Namespace { }
}

namespace Meta.Numerics.Analysis
{
	internal static class Namespace { }
}

namespace Meta.Numerics.Functions
{
	internal static class Namespace { }
}

namespace Meta.Numerics.Matrices
{
	internal static class Namespace { }
}

namespace Meta.Numerics.Statistics
{
	internal static class Namespace { }
}

namespace Meta.Numerics.Statistics.Distributions
{
	internal static class Namespace { }
}
