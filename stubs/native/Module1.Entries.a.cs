// Stand-in of the native engine: the Module1 entry points that the core's wrappers call and that no
// part defines. Generated from the call sites: each one allocates, frees, holds (what a setter is
// given, its getter hands back) or hands back what it is given; none computes a result.
using System;

internal static unsafe partial class Module1
{
    internal static dynamic acil(void* a0)
    {
        return null;
    }

    internal static dynamic acin(void* a0)
    {
        return null;
    }

    internal static void acqv(void* a0)
    {
    }

    internal static void adjz(void* a0)
    {
    }

    internal static void adka(void* a0)
    {
    }

    internal static void adkb(void* a0)
    {
    }

    internal static void adkc(void* a0)
    {
    }

    internal static void adkd(void* a0)
    {
    }

    internal static void adke(void* a0)
    {
    }

    internal static void adkf(void* a0)
    {
    }

    internal static void adkg(void* a0)
    {
    }

    internal static void adkh(void* a0)
    {
    }

    internal static void adki(void* a0)
    {
    }

    internal static void adkj(void* a0)
    {
    }

    internal static void adkk(void* a0)
    {
    }

    internal static void adkl(void* a0)
    {
    }

    internal static void adkm(void* a0)
    {
    }

    internal static void adkn(void* a0)
    {
    }

    internal static void adko(void* a0)
    {
    }

    internal static void adrb(void* a0)
    {
    }

    internal static void adrl(void* a0)
    {
    }

    internal static void adro(void* a0)
    {
    }

    internal static void adse(void* a0, void* a1)
    {
    }

    internal static void adsh(void* a0, void* a1)
    {
    }

    internal static void adub(void* a0)
    {
    }

    internal static void advc(void* a0, void* a1, void* a2)
    {
    }

    internal static void advd(void* a0, void* a1)
    {
    }

    internal static void advf(void* a0, void* a1)
    {
    }

    internal static void advf(void* a0, void* a1, void* a2)
    {
    }

    internal static void adxl(void* a0)
    {
    }

    internal static void adxm(void* a0)
    {
    }

    internal static void adxn(void* a0)
    {
    }

    internal static void adxo(void* a0)
    {
    }

    internal static void aeba(void* a0)
    {
    }

    internal static void aebd(void* a0)
    {
    }

    internal static void aehx(void* a0, int a1, double a2, double a3, int a4)
    {
    }

    internal static void aevr(void* a0)
    {
    }

    internal static long* aexs(void* a0, ulong a1)
    {
        return (long*)NativeStandIn.Part(a0, "aexs", 8);
    }

    internal static int aext(void* a0)
    {
        return default(int);
    }

    internal static void aexx(void* a0)
    {
    }

    internal static void aeya(void* a0, void* a1)
    {
    }

    internal static void aeyk(void* a0)
    {
    }

    internal static void aeyo(void* a0)
    {
    }

    internal static void aeyp(void* a0, void* a1, void* a2)
    {
    }

    internal static void aeyq(void* a0)
    {
    }

    internal static void aeyr(void* a0)
    {
    }

    internal static void aeys(void* a0)
    {
    }

    internal static void aeyy(void* a0)
    {
    }

    internal static void aezc(void* a0)
    {
    }

    internal static int aezd(void* a0)
    {
        return default(int);
    }

    internal static void aezp(void* a0)
    {
    }

    internal static void afae(void* a0)
    {
    }

    internal static void afaf(void* a0)
    {
    }

    internal static void afaj(void* a0)
    {
    }

    internal static void afax(void* a0)
    {
    }

    internal static void afay(void* a0)
    {
    }

    internal static void afaz(void* a0)
    {
    }

    internal static void afbb(void* a0)
    {
    }

    internal static void afbc(void* a0)
    {
    }

    internal static void afbe(void* a0)
    {
    }

    internal static void afbp(void* a0)
    {
    }

    internal static void afbq(void* a0)
    {
    }

    internal static void afbr(void* a0)
    {
    }

    internal static void afbv(void* a0)
    {
    }

    internal static void afbx(void* a0)
    {
    }

    internal static long afby(ulong a0)
    {
        return default(long);
    }

    internal static void afbz(void* a0)
    {
    }

    internal static void afca(void* a0)
    {
    }

    internal static void afcf(void* a0)
    {
    }

    internal static void afch(void* a0)
    {
    }

    internal static void afcj(void* a0)
    {
    }

    internal static void afcl(void* a0)
    {
    }

    internal static void afcn(void* a0)
    {
    }

    internal static void afcp(void* a0)
    {
    }

    internal static void afcr(void* a0)
    {
    }

    internal static void afct(void* a0)
    {
    }

    internal static void afcu(void* a0)
    {
    }

    internal static void afcv(void* a0)
    {
    }

    internal static void afcx(void* a0)
    {
    }

    internal static void afcz(void* a0)
    {
    }

    internal static void afdb(void* a0)
    {
    }

    internal static void afdd(void* a0)
    {
    }

    internal static void afdf(void* a0)
    {
    }

    internal static void afdh(void* a0)
    {
    }

    internal static void afdj(void* a0)
    {
    }

    internal static void afdm(void* a0)
    {
    }

    internal static void afdn(void* a0)
    {
    }

    internal static void afdo(void* a0)
    {
    }

    internal static void afdq(void* a0)
    {
    }

    internal static global::std.SizedRecord120* afdy(void* a0, ulong a1)
    {
        return (global::std.SizedRecord120*)NativeStandIn.Part(a0, "afdy", (ulong)sizeof(global::std.SizedRecord120));
    }

    internal static int afdz(void* a0)
    {
        return default(int);
    }

    internal static dynamic afeb(void* a0, ulong a1)
    {
        return null;
    }

    internal static void afee(void* a0)
    {
    }

    internal static bool afef(void* a0, ulong a1)
    {
        return default(bool);
    }

    internal static void afem(void* a0)
    {
    }

    internal static void afeo(void* a0, void* a1)
    {
    }

    internal static void afep(void* a0, void* a1, void* a2)
    {
    }

    internal static int afeq(void* a0)
    {
        return default(int);
    }

    internal static void afer(void* a0)
    {
    }

    internal static void afer(void* a0, void* a1)
    {
    }

    internal static void* afes(ulong a0)
    {
        return (void*)NativeStandIn.Allocate(8);
    }

    internal static void afet(void* a0)
    {
    }

    internal static void afeu(void* a0)
    {
    }

    internal static dynamic afff(object a0)
    {
        return NativeStandIn.HandBack<object>(a0);
    }

    internal static dynamic afff(void* a0)
    {
        return null;
    }

    internal static bool affg(void* a0)
    {
        return default(bool);
    }

    internal static bool affh(void* a0)
    {
        return default(bool);
    }

    internal static bool affh(double a0)
    {
        return default(bool);
    }

    internal static double affi()
    {
        return NativeStandIn.Read<double>(null, "affi");
    }

    internal static double affi(void* a0)
    {
        return NativeStandIn.Read<double>(a0, "affi");
    }

    internal static bool affj(void* a0)
    {
        return default(bool);
    }

    internal static bool affj(bool a0)
    {
        return default(bool);
    }

    internal static bool affk()
    {
        return NativeStandIn.Read<bool>(null, "affk");
    }

    internal static double affk(void* a0)
    {
        return NativeStandIn.Read<double>(a0, "affk");
    }

    internal static bool affl(void* a0)
    {
        return default(bool);
    }

    internal static bool affl(bool a0)
    {
        return default(bool);
    }

    internal static bool affm()
    {
        return NativeStandIn.Read<bool>(null, "affm");
    }

    internal static void affn(bool a0)
    {
        NativeStandIn.Write(null, "affo", a0);
    }

    internal static bool affo()
    {
        return NativeStandIn.Read<bool>(null, "affo");
    }

    internal static dynamic affq(void* a0)
    {
        return null;
    }

    internal static dynamic affr(void* a0)
    {
        return null;
    }

    internal static void affs(void* a0)
    {
    }

    internal static void affs(void* a0, int a1, int a2)
    {
    }

    internal static void affu(void* a0)
    {
    }

    internal static void affx(void* a0)
    {
    }

    internal static void affz(void* a0)
    {
    }

    internal static int afgb(void* a0)
    {
        return default(int);
    }

    internal static global::std.HandleWrapper* afha(void* a0, uint a1)
    {
        return (global::std.HandleWrapper*)NativeStandIn.Part(a0, "afha", (ulong)sizeof(global::std.HandleWrapper));
    }

    internal static uint afhb(void* a0)
    {
        return default(uint);
    }

    internal static void afhi(void* a0)
    {
    }

    internal static int afhj(void* a0)
    {
        return default(int);
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock37* afhk(void* a0, ulong a1)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock37*)NativeStandIn.Part(a0, "afhk", (ulong)sizeof(global::Jaltevio.Interop.Template.NativeBlock37));
    }

    internal static void afib(void* a0)
    {
    }

    internal static global::Jaltevio_.Drawing.Template.IntBlock8* afid(void* a0, ulong a1)
    {
        return (global::Jaltevio_.Drawing.Template.IntBlock8*)NativeStandIn.Part(a0, "afid", (ulong)sizeof(global::Jaltevio_.Drawing.Template.IntBlock8));
    }

    internal static ulong afie(void* a0)
    {
        return default(ulong);
    }

    internal static void afih(void* a0)
    {
    }

    internal static void afil(bool a0)
    {
        NativeStandIn.Write(null, "afim", a0);
    }

    internal static bool afim()
    {
        return NativeStandIn.Read<bool>(null, "afim");
    }

    internal static void afin(global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag a0)
    {
    }

    internal static global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag afio()
    {
        return default(global::Jaltevio_.Math.Classification.BinaryClassifierCombinationMethodEnumTag);
    }

    internal static void afjd(void* a0)
    {
    }

    internal static void afjf(bool a0)
    {
        NativeStandIn.Write(null, "afjg", a0);
    }

    internal static bool afjg()
    {
        return NativeStandIn.Read<bool>(null, "afjg");
    }

    internal static void afjj(bool a0)
    {
        NativeStandIn.Write(null, "afjk", a0);
    }

    internal static bool afjk()
    {
        return NativeStandIn.Read<bool>(null, "afjk");
    }

    internal static void afjl(bool a0)
    {
        NativeStandIn.Write(null, "afjm", a0);
    }

    internal static bool afjm()
    {
        return NativeStandIn.Read<bool>(null, "afjm");
    }

    internal static void afjn(double a0)
    {
        NativeStandIn.Write(null, "afjo", a0);
    }

    internal static double afjo()
    {
        return NativeStandIn.Read<double>(null, "afjo");
    }

    internal static void afjp(bool a0)
    {
        NativeStandIn.Write(null, "afjq", a0);
    }

    internal static bool afjq()
    {
        return NativeStandIn.Read<bool>(null, "afjq");
    }

    internal static void afoj(void* a0)
    {
    }

    internal static void afok(void* a0)
    {
    }

    internal static void afom(void* a0)
    {
    }

    internal static void afoo(void* a0)
    {
    }

    internal static void afow(void* a0)
    {
    }

    internal static void afoy(void* a0)
    {
    }

    internal static void afpa(void* a0)
    {
    }

    internal static void afpc(void* a0)
    {
    }

    internal static void afpe(void* a0)
    {
    }

    internal static void afpg(void* a0)
    {
    }

    internal static void afpi(void* a0)
    {
    }

    internal static void afpk(void* a0)
    {
    }

    internal static void afpm(void* a0)
    {
    }

    internal static void afpo(void* a0)
    {
    }

    internal static void afps(void* a0)
    {
    }

    internal static void afpv(void* a0)
    {
    }

    internal static void afqb(void* a0)
    {
    }

    internal static void afqd(void* a0)
    {
    }

    internal static void afqf(void* a0)
    {
    }

    internal static void afqh(void* a0)
    {
    }

    internal static void afqj(void* a0)
    {
    }

    internal static void afql(void* a0)
    {
    }

    internal static void afqn(void* a0)
    {
    }

    internal static void afqp(void* a0)
    {
    }

    internal static void afqr(void* a0)
    {
    }

    internal static void afqt(void* a0)
    {
    }

    internal static void afrm(void* a0)
    {
    }

    internal static void afro(void* a0)
    {
    }

    internal static void afrq(void* a0)
    {
    }

    internal static void afrs(void* a0)
    {
    }

    internal static void afru(void* a0)
    {
    }

    internal static void afrw(void* a0)
    {
    }

    internal static void afry(void* a0)
    {
    }

    internal static void afsa(void* a0)
    {
    }

    internal static void afsc(void* a0)
    {
    }

    internal static void afse(void* a0)
    {
    }

    internal static void afsg(void* a0)
    {
    }

    internal static void afsi(void* a0)
    {
    }

    internal static void afsk(void* a0)
    {
    }

    internal static void afsm(void* a0)
    {
    }

    internal static void afso(void* a0)
    {
    }

    internal static void afsq(void* a0)
    {
    }

    internal static void afss(void* a0)
    {
    }

    internal static void afsu(void* a0)
    {
    }

    internal static void afsw(void* a0)
    {
    }

    internal static void afsy(void* a0)
    {
    }

    internal static void afta(void* a0)
    {
    }

    internal static void aftc(void* a0)
    {
    }

    internal static void afte(void* a0)
    {
    }

    internal static void aftg(void* a0)
    {
    }

    internal static void afti(void* a0)
    {
    }

    internal static void aftk(void* a0)
    {
    }

    internal static void aftm(void* a0)
    {
    }

    internal static void afto(void* a0)
    {
    }

    internal static void aftq(void* a0)
    {
    }

    internal static void aftu(void* a0)
    {
    }

    internal static void afuq(void* a0)
    {
    }

    internal static void afvv(void* a0)
    {
    }

    internal static void afvw(void* a0)
    {
    }

    internal static void afvx(void* a0)
    {
    }

    internal static void afwe(void* a0)
    {
    }

    internal static void afwl(void* a0, void* a1)
    {
    }

    internal static void afwn(void* a0)
    {
    }

    internal static void afwp(void* a0)
    {
    }

    internal static dynamic afwz(void* a0)
    {
        return null;
    }

    internal static ulong afxa(void* a0)
    {
        return default(ulong);
    }

    internal static double* afxb(void* a0, ulong a1)
    {
        return (double*)NativeStandIn.Part(a0, "afxb", (ulong)sizeof(double));
    }

    internal static void afxx(void* a0)
    {
    }

    internal static void afzk(void* a0)
    {
    }

    internal static void afzl(void* a0)
    {
    }

    internal static void afzq(void* a0)
    {
    }

    internal static void agax(void* a0)
    {
    }

    internal static void agay(void* a0)
    {
    }

    internal static void agbk(void* a0)
    {
    }

    internal static void agbm(void* a0)
    {
    }

    internal static void agbp(void* a0)
    {
    }

    internal static void agbq(void* a0)
    {
    }

    internal static void agbr(void* a0)
    {
    }

    internal static void agbt(void* a0, uint a1)
    {
    }

    internal static void agbv(void* a0)
    {
    }

    internal static void agck(void* a0)
    {
    }

    internal static void agcl(void* a0)
    {
    }

    internal static bool agcx(void* a0)
    {
        return default(bool);
    }

    internal static double agcy(void* a0)
    {
        return default(double);
    }

    internal static double agcz(void* a0)
    {
        return default(double);
    }

    internal static int agda(void* a0)
    {
        return default(int);
    }

    internal static int agdb(void* a0)
    {
        return default(int);
    }

    internal static void agdd(double a0)
    {
        NativeStandIn.Write(null, "agde", a0);
    }

    internal static double agde()
    {
        return NativeStandIn.Read<double>(null, "agde");
    }

    internal static void agdf(bool a0)
    {
        NativeStandIn.Write(null, "agdg", a0);
    }

    internal static bool agdg()
    {
        return NativeStandIn.Read<bool>(null, "agdg");
    }

    internal static void agdh(int a0)
    {
        NativeStandIn.Write(null, "agdi", a0);
    }

    internal static int agdi()
    {
        return NativeStandIn.Read<int>(null, "agdi");
    }

    internal static double agdi(void* a0)
    {
        return NativeStandIn.Read<double>(a0, "agdi");
    }

    internal static int agdj(void* a0)
    {
        return default(int);
    }

    internal static bool agdv(void* a0)
    {
        return default(bool);
    }

    internal static bool agdw(void* a0)
    {
        return default(bool);
    }

    internal static bool agdx(void* a0)
    {
        return default(bool);
    }

    internal static double agdy(void* a0)
    {
        return default(double);
    }

    internal static double agdz(void* a0)
    {
        return default(double);
    }

    internal static bool agea(void* a0)
    {
        return default(bool);
    }

    internal static bool ageb(void* a0)
    {
        return default(bool);
    }

    internal static void agew(void* a0)
    {
    }

    internal static void agfc(uint a0)
    {
        NativeStandIn.Write(null, "agfd", a0);
    }

    internal static int agfd()
    {
        return NativeStandIn.Read<int>(null, "agfd");
    }

    internal static void agfe(double a0)
    {
        NativeStandIn.Write(null, "agff", a0);
    }

    internal static double agff()
    {
        return NativeStandIn.Read<double>(null, "agff");
    }

    internal static void agfg(double a0)
    {
        NativeStandIn.Write(null, "agfh", a0);
    }

    internal static double agfh()
    {
        return NativeStandIn.Read<double>(null, "agfh");
    }

    internal static void agig(void* a0)
    {
    }

    internal static void agii(void* a0)
    {
    }

    internal static void agik(void* a0)
    {
    }

    internal static void agim(void* a0)
    {
    }

    internal static void agio(void* a0)
    {
    }

    internal static void aglb(void* a0)
    {
    }

    internal static void agld(void* a0)
    {
    }

    internal static void aglf(void* a0)
    {
    }

    internal static void aglh(void* a0)
    {
    }

    internal static void agne(global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag a0)
    {
        NativeStandIn.Write(null, "agnf", a0);
    }

    internal static global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag agnf()
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag>(null, "agnf");
    }

    internal static void agng(bool a0)
    {
        NativeStandIn.Write(null, "agnh", a0);
    }

    internal static bool agnh()
    {
        return NativeStandIn.Read<bool>(null, "agnh");
    }

    internal static void agni(double a0)
    {
        NativeStandIn.Write(null, "agnj", a0);
    }

    internal static double agnj()
    {
        return NativeStandIn.Read<double>(null, "agnj");
    }

    internal static void agno(bool a0)
    {
        NativeStandIn.Write(null, "agnp", a0);
    }

    internal static bool agnp()
    {
        return NativeStandIn.Read<bool>(null, "agnp");
    }

    internal static void algh(void* a0, void* a1)
    {
    }

    internal static double* algk(void* a0, ulong a1)
    {
        return (double*)NativeStandIn.Part(a0, "algk", 8);
    }

    internal static void ands(void* a0, void* a1)
    {
    }

    internal static void andx(void* a0, void* a1)
    {
    }

    internal static void andy(void* a0, void* a1)
    {
    }

    internal static void anei(void* a0, void* a1)
    {
    }

    /// <summary>The engine's value-to-managed conversion, one name for every value type it converts
    /// (keys, rationals, pairs, points): a value hands back itself, a native block what it was given.</summary>
    internal static dynamic axwv(object a0)
    {
        return a0;
    }

    internal static dynamic axwv(void* a0)
    {
        return NativeStandIn.Read<object>(a0, "axwv");
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock04* aycs(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock04*)a0;
    }

    internal static void ayee(void* a0)
    {
    }

    internal static global::Jaltevio.System.Template.NativeBlock05* ayer(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.System.Template.NativeBlock05*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock06* ayfz(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock06*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock07* ayha(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock07*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock08* ayjh(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock08*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock09* aykg(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock09*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock10* ayle(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock10*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock11* aymi(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock11*)a0;
    }

    internal static void aync(void* a0)
    {
    }

    internal static void aynd(void* a0)
    {
    }

    internal static void ayne(void* a0)
    {
    }

    internal static void aynf(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.CacheMap* ayng(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.CacheMap*)a0;
    }

    internal static void aypb(void* a0)
    {
    }

    internal static void aypc(void* a0)
    {
    }

    internal static void aypd(void* a0)
    {
    }

    internal static void aype(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.CacheDescriptor* aypf(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.CacheDescriptor*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock59* ayqz(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock59*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock60* ayui(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock60*)a0;
    }

    internal static void ayva(void* a0)
    {
    }

    internal static void ayvb(void* a0)
    {
    }

    internal static void ayvc(void* a0)
    {
    }

    internal static void ayvd(void* a0)
    {
    }

    internal static void aywa(void* a0)
    {
    }

    internal static void aywb(void* a0)
    {
    }

    internal static void aywc(void* a0)
    {
    }

    internal static void aywd(void* a0)
    {
    }

    internal static void aywe(void* a0)
    {
    }

    internal static void aywf(void* a0)
    {
    }

    internal static void aywg(void* a0)
    {
    }

    internal static void aywh(void* a0)
    {
    }

    internal static void aywi(void* a0)
    {
    }

    internal static void aywj(void* a0)
    {
    }

    internal static void ayyy(void* a0)
    {
    }

    internal static void ayyz(void* a0)
    {
    }

    internal static void ayza(void* a0)
    {
    }

    internal static void ayzb(void* a0)
    {
    }

    internal static void ayzy(void* a0)
    {
    }

    internal static void ayzz(void* a0)
    {
    }

    internal static void azaa(void* a0)
    {
    }

    internal static void azab(void* a0)
    {
    }

    internal static void azac(void* a0)
    {
    }

    internal static void azad(void* a0)
    {
    }

    internal static void azae(void* a0)
    {
    }

    internal static void azaf(void* a0)
    {
    }

    internal static void azag(void* a0)
    {
    }

    internal static void azah(void* a0)
    {
    }

    internal static void azgr(void* a0)
    {
    }

    internal static void azgs(void* a0)
    {
    }

    internal static void azgx(void* a0)
    {
    }

    internal static void azgy(void* a0)
    {
    }

    internal static void azgz(void* a0)
    {
    }

    internal static void azha(void* a0)
    {
    }

    internal static void azjk(void* a0)
    {
    }

    internal static void azjl(void* a0)
    {
    }

    internal static void azjm(void* a0)
    {
    }

    internal static void azjn(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.TokenEntry* azjo(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.TokenEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock20* azwc(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock20*)a0;
    }

    internal static void azwv(void* a0)
    {
    }

    internal static void azww(void* a0)
    {
    }

    internal static void azwx(void* a0)
    {
    }

    internal static void azwy(void* a0)
    {
    }

    internal static void azwz(void* a0)
    {
    }

    internal static void azxa(void* a0)
    {
    }

    internal static void azxb(void* a0)
    {
    }

    internal static void azxc(void* a0)
    {
    }

    internal static void azxd(void* a0)
    {
    }

    internal static void azxe(void* a0)
    {
    }

    internal static void azxf(void* a0)
    {
    }

    internal static void azxg(void* a0)
    {
    }

    internal static void azxh(void* a0)
    {
    }

    internal static void azxi(void* a0)
    {
    }

    internal static void azxj(void* a0)
    {
    }

    internal static void azxk(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord33* azxl(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord33*)a0;
    }
}
