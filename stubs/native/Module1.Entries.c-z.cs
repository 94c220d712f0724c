// Stand-in of the native engine: the Module1 entry points that the core's wrappers call and that no
// part defines. Generated from the call sites: each one allocates, frees, holds (what a setter is
// given, its getter hands back) or hands back what it is given; none computes a result.
using System;

internal static unsafe partial class Module1
{
    internal static void* @new(ulong a0)
    {
        return (void*)NativeStandIn.Allocate((ulong)a0);
    }

    internal static void* @new(int a0)
    {
        return (void*)NativeStandIn.Allocate((ulong)a0);
    }

    internal static void* @new(uint a0)
    {
        return (void*)NativeStandIn.Allocate((ulong)a0);
    }

    internal static void oao(void* a0)
    {
    }

    internal static void oap(void* a0)
    {
    }

    internal static void oaq(void* a0)
    {
    }

    internal static void oar(void* a0)
    {
    }

    internal static void ocj(void* a0)
    {
    }

    internal static void ock(void* a0)
    {
    }

    internal static void ocl(void* a0)
    {
    }

    internal static void ocm(void* a0)
    {
    }

    internal static void okq(void* a0)
    {
    }

    internal static void okr(void* a0)
    {
    }

    internal static void oks(void* a0)
    {
    }

    internal static void okt(void* a0)
    {
    }

    internal static void omh(void* a0)
    {
    }

    internal static void omi(void* a0)
    {
    }

    internal static void omj(void* a0)
    {
    }

    internal static void omk(void* a0)
    {
    }

    internal static void pai(void* a0)
    {
    }

    internal static void pak(void* a0)
    {
    }

    internal static void pam(void* a0)
    {
    }

    internal static void pao(void* a0)
    {
    }

    internal static void paq(void* a0)
    {
    }

    internal static void pas(void* a0)
    {
    }
}
