// Stand-in of the native engine: the Module1 entry points that the core's wrappers call and that no
// part defines. Generated from the call sites: each one allocates, frees, holds (what a setter is
// given, its getter hands back) or hands back what it is given; none computes a result.
using System;

internal static unsafe partial class Module1
{
    internal static void ceqv(void* a0, void* a1)
    {
    }

    internal static global::Jaltevio_.System.LIString* cerd(void* a0, ulong a1)
    {
        return (global::Jaltevio_.System.LIString*)NativeStandIn.Part(a0, "cerd", (ulong)sizeof(global::Jaltevio_.System.LIString));
    }

    internal static void* @new(int a0)
    {
        return (void*)NativeStandIn.Allocate((ulong)a0);
    }

    internal static void* @new(ulong a0)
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

    internal static void rgd(void* a0)
    {
    }

    internal static void rgn(void* a0)
    {
    }

    internal static void rgq(void* a0)
    {
    }

    internal static void rhh(void* a0, void* a1)
    {
    }

    internal static void rhl(void* a0, void* a1)
    {
    }

    internal static void rjg(void* a0)
    {
    }

    internal static void rjt(void* a0)
    {
    }

    internal static void rkj(void* a0, void* a1, void* a2)
    {
    }

    internal static void rkk(void* a0, void* a1)
    {
    }

    internal static void rkn(void* a0, void* a1)
    {
    }

    internal static void rkn(void* a0, void* a1, void* a2)
    {
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.ObjectSets.Key, global::Jaltevio.ObjectSets.Key> rlx(object a0)
    {
        return default(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.ObjectSets.Key, global::Jaltevio.ObjectSets.Key>);
    }

    internal static void rns(void* a0)
    {
    }

    internal static void rvi(void* a0, object a1, double a2, global::Jaltevio_.ObjectSets.Skeletons.TipAspectEnumTag a3)
    {
    }

    internal static void rzf(void* a0)
    {
    }

    internal static void rzj(void* a0)
    {
    }

    internal static void rzl(void* a0)
    {
    }

    internal static void sad(void* a0)
    {
    }

    internal static void sbu(void* a0)
    {
    }

    internal static void sbw(void* a0)
    {
    }

    internal static void sby(void* a0)
    {
    }

    internal static void scm(void* a0)
    {
    }

    internal static void scw(void* a0)
    {
    }

    internal static void sda(void* a0)
    {
    }

    internal static void sdb(void* a0, void* a1)
    {
    }

    internal static void sdc(void* a0, void* a1)
    {
    }

    internal static void* sdd(ulong a0)
    {
        return (void*)NativeStandIn.Allocate(8);
    }

    internal static void sde(void* a0)
    {
    }

    internal static void sdf(void* a0)
    {
    }

    internal static bool sdp(void* a0)
    {
        return default(bool);
    }

    internal static bool sdq(void* a0)
    {
        return default(bool);
    }

    internal static bool sdr(void* a0)
    {
        return default(bool);
    }

    internal static int sds(void* a0)
    {
        return default(int);
    }

    internal static dynamic sfe(void* a0, ulong a1)
    {
        return null;
    }

    internal static int sff(void* a0)
    {
        return default(int);
    }

    internal static void sfl(void* a0, long a1)
    {
    }

    internal static void shb(void* a0)
    {
    }

    internal static void sjp(void* a0)
    {
    }

    internal static void sov(void* a0)
    {
    }

    internal static void* spj(void* a0)
    {
        return (void*)a0;
    }

    internal static double spl(void* a0)
    {
        return default(double);
    }

    internal static double spm(void* a0)
    {
        return default(double);
    }

    internal static double spn(void* a0)
    {
        return default(double);
    }

    internal static double spo(void* a0)
    {
        return default(double);
    }

    internal static double spp(void* a0)
    {
        return default(double);
    }

    internal static double spq(void* a0)
    {
        return default(double);
    }

    internal static void xsv(void* a0, void* a1)
    {
    }

    internal static void xtb(void* a0, void* a1)
    {
    }

    internal static void xtc(void* a0, void* a1)
    {
    }

    internal static void xti(void* a0, void* a1)
    {
    }
}
