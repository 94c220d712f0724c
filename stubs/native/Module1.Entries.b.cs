// Stand-in of the native engine: the Module1 entry points that the core's wrappers call and that no
// part defines. Generated from the call sites: each one allocates, frees, holds (what a setter is
// given, its getter hands back) or hands back what it is given; none computes a result.
using System;

internal static unsafe partial class Module1
{
    internal static void badh(void* a0)
    {
    }

    internal static void badi(void* a0)
    {
    }

    internal static void badj(void* a0)
    {
    }

    internal static void badk(void* a0)
    {
    }

    internal static void badl(void* a0)
    {
    }

    internal static void badm(void* a0)
    {
    }

    internal static void badn(void* a0)
    {
    }

    internal static void bado(void* a0)
    {
    }

    internal static void badp(void* a0)
    {
    }

    internal static void badq(void* a0)
    {
    }

    internal static void badr(void* a0)
    {
    }

    internal static void bads(void* a0)
    {
    }

    internal static void badt(void* a0)
    {
    }

    internal static void badu(void* a0)
    {
    }

    internal static void badv(void* a0)
    {
    }

    internal static void badw(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord34* badx(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord34*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock25* baga(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock25*)a0;
    }

    internal static void bagt(void* a0)
    {
    }

    internal static void bagu(void* a0)
    {
    }

    internal static void bagv(void* a0)
    {
    }

    internal static void bagw(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.TokenHeader* bagx(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.TokenHeader*)a0;
    }

    internal static void baix(void* a0)
    {
    }

    internal static void baiy(void* a0)
    {
    }

    internal static void baiz(void* a0)
    {
    }

    internal static void baja(void* a0)
    {
    }

    internal static void bajb(void* a0)
    {
    }

    internal static void bajc(void* a0)
    {
    }

    internal static void bajd(void* a0)
    {
    }

    internal static void baje(void* a0)
    {
    }

    internal static void bajf(void* a0)
    {
    }

    internal static void bajg(void* a0)
    {
    }

    internal static void bajh(void* a0)
    {
    }

    internal static void baji(void* a0)
    {
    }

    internal static void bajj(void* a0)
    {
    }

    internal static void bajk(void* a0)
    {
    }

    internal static void bajl(void* a0)
    {
    }

    internal static void bajm(void* a0)
    {
    }

    internal static void* bajn(void* a0, object a1, void* a2, int a3)
    {
        return (void*)a0;
    }

    internal static global::Jaltevio.Interop.Template.Ticket* baqu(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.Ticket*)a0;
    }

    internal static void bart(void* a0)
    {
    }

    internal static void baru(void* a0)
    {
    }

    internal static void barv(void* a0)
    {
    }

    internal static void barw(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord02* barz(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord02*)a0;
    }

    internal static void basd(void* a0)
    {
    }

    internal static void basf(void* a0)
    {
    }

    internal static void basg(void* a0)
    {
    }

    internal static void bash(void* a0)
    {
    }

    internal static int[] bbmh(global::NativeLayouts.xb* a0)
    {
        return null;
    }

    internal static int[][] bbmh(global::NativeLayouts.NativeBlock58* a0)
    {
        return null;
    }

    internal static void bbps(void* a0)
    {
    }

    internal static void bbpt(void* a0)
    {
    }

    internal static void bbpu(void* a0)
    {
    }

    internal static void bbpv(void* a0)
    {
    }

    internal static void bbpw(void* a0)
    {
    }

    internal static void bbpx(void* a0)
    {
    }

    internal static void bbpy(void* a0)
    {
    }

    internal static void bbpz(void* a0)
    {
    }

    internal static void bbqa(void* a0)
    {
    }

    internal static void bbqb(void* a0)
    {
    }

    internal static void bbqc(void* a0)
    {
    }

    internal static void bbqd(void* a0)
    {
    }

    internal static void bbqe(void* a0)
    {
    }

    internal static void bbqf(void* a0)
    {
    }

    internal static void bbqg(void* a0)
    {
    }

    internal static void bbqh(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord11* bbqi(void* a0, object a1, void* a2, byte a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord11*)a0;
    }

    internal static void bbsf(void* a0)
    {
    }

    internal static void bbsg(void* a0)
    {
    }

    internal static void bbsh(void* a0)
    {
    }

    internal static void bbsi(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferState* bbsj(void* a0, object a1, void* a2, bool a3, byte a4)
    {
        return (global::Jaltevio.Interop.Template.BufferState*)a0;
    }

    internal static void bbwg(void* a0)
    {
    }

    internal static void bbwh(void* a0)
    {
    }

    internal static void bbwi(void* a0)
    {
    }

    internal static void bbwj(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferInfo* bbwk(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BufferInfo*)a0;
    }

    internal static void bbye(void* a0)
    {
    }

    internal static void bbyf(void* a0)
    {
    }

    internal static void bbyg(void* a0)
    {
    }

    internal static void bbyh(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferChunk* bbyi(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BufferChunk*)a0;
    }

    internal static void bbzy(void* a0)
    {
    }

    internal static void bbzz(void* a0)
    {
    }

    internal static void bcaa(void* a0)
    {
    }

    internal static void bcab(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferMap* bcac(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BufferMap*)a0;
    }

    internal static void bcbs(void* a0)
    {
    }

    internal static void bcbt(void* a0)
    {
    }

    internal static void bcbu(void* a0)
    {
    }

    internal static void bcbv(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferEntry* bcbw(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BufferEntry*)a0;
    }

    internal static void bcdk(void* a0)
    {
    }

    internal static void bcdl(void* a0)
    {
    }

    internal static void bcdm(void* a0)
    {
    }

    internal static void bcdn(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BufferDescriptor* bcdo(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BufferDescriptor*)a0;
    }

    internal static void bcef(void* a0)
    {
    }

    internal static void bceg(void* a0)
    {
    }

    internal static void bceh(void* a0)
    {
    }

    internal static void bcei(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.QueueState* bcej(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueState*)a0;
    }

    internal static void bcfa(void* a0)
    {
    }

    internal static void bcfb(void* a0)
    {
    }

    internal static void bcfc(void* a0)
    {
    }

    internal static void bcfd(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.QueueHeader* bcfe(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueHeader*)a0;
    }

    internal static void bckb(void* a0)
    {
    }

    internal static void bckc(void* a0)
    {
    }

    internal static void bckd(void* a0)
    {
    }

    internal static void bcke(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.QueueChunk* bckf(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueChunk*)a0;
    }

    internal static void bcvr(void* a0)
    {
    }

    internal static void bcvs(void* a0)
    {
    }

    internal static void bcvt(void* a0)
    {
    }

    internal static void bcvu(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord07* bcvx(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord07*)a0;
    }

    internal static void bcwb(void* a0)
    {
    }

    internal static void bcwc(void* a0)
    {
    }

    internal static void bcwd(void* a0)
    {
    }

    internal static void bcwe(void* a0)
    {
    }

    internal static void bcxz(void* a0)
    {
    }

    internal static void bcya(void* a0)
    {
    }

    internal static void bcyb(void* a0)
    {
    }

    internal static void bcyc(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.QueueDescriptor* bcyd(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueDescriptor*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock412* bczy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock412*)a0;
    }

    internal static void bdpa(void* a0)
    {
    }

    internal static void bdpb(void* a0)
    {
    }

    internal static void bdpc(void* a0)
    {
    }

    internal static void bdpd(void* a0)
    {
    }

    internal static void bdsb(void* a0)
    {
    }

    internal static void bdsc(void* a0)
    {
    }

    internal static void bdsd(void* a0)
    {
    }

    internal static void bdse(void* a0)
    {
    }

    internal static void bdsf(void* a0)
    {
    }

    internal static void bdsg(void* a0)
    {
    }

    internal static void bdsh(void* a0)
    {
    }

    internal static void bdsi(void* a0)
    {
    }

    internal static void bdsj(void* a0)
    {
    }

    internal static void bdsk(void* a0)
    {
    }

    internal static void bdsl(void* a0)
    {
    }

    internal static void bdsm(void* a0)
    {
    }

    internal static void bdsn(void* a0)
    {
    }

    internal static void bdso(void* a0)
    {
    }

    internal static void bduq(void* a0)
    {
    }

    internal static void bdur(void* a0)
    {
    }

    internal static void bdus(void* a0)
    {
    }

    internal static void bdut(void* a0)
    {
    }

    internal static void bduu(void* a0)
    {
    }

    internal static void bduv(void* a0)
    {
    }

    internal static void bduw(void* a0)
    {
    }

    internal static void bdux(void* a0)
    {
    }

    internal static void bduy(void* a0)
    {
    }

    internal static void bduz(void* a0)
    {
    }

    internal static void bdva(void* a0)
    {
    }

    internal static void bdvb(void* a0)
    {
    }

    internal static void bdvc(void* a0)
    {
    }

    internal static void bdvd(void* a0)
    {
    }

    internal static void bdxf(void* a0)
    {
    }

    internal static void bdxg(void* a0)
    {
    }

    internal static void bdxh(void* a0)
    {
    }

    internal static void bdxi(void* a0)
    {
    }

    internal static void bdxj(void* a0)
    {
    }

    internal static void bdxk(void* a0)
    {
    }

    internal static void bdxl(void* a0)
    {
    }

    internal static void bdxm(void* a0)
    {
    }

    internal static void bdxn(void* a0)
    {
    }

    internal static void bdxo(void* a0)
    {
    }

    internal static void bdxp(void* a0)
    {
    }

    internal static void bdxq(void* a0)
    {
    }

    internal static void bdxr(void* a0)
    {
    }

    internal static void bdxs(void* a0)
    {
    }

    internal static void bdzu(void* a0)
    {
    }

    internal static void bdzv(void* a0)
    {
    }

    internal static void bdzw(void* a0)
    {
    }

    internal static void bdzx(void* a0)
    {
    }

    internal static void bdzy(void* a0)
    {
    }

    internal static void bdzz(void* a0)
    {
    }

    internal static void beaa(void* a0)
    {
    }

    internal static void beab(void* a0)
    {
    }

    internal static void beac(void* a0)
    {
    }

    internal static void bead(void* a0)
    {
    }

    internal static void beae(void* a0)
    {
    }

    internal static void beaf(void* a0)
    {
    }

    internal static void beag(void* a0)
    {
    }

    internal static void beah(void* a0)
    {
    }

    internal static void bebn(void* a0)
    {
    }

    internal static void bebo(void* a0)
    {
    }

    internal static void bebp(void* a0)
    {
    }

    internal static void bebq(void* a0)
    {
    }

    internal static void bebr(void* a0)
    {
    }

    internal static void bebs(void* a0)
    {
    }

    internal static void bebt(void* a0)
    {
    }

    internal static void bebu(void* a0)
    {
    }

    internal static void bebv(void* a0)
    {
    }

    internal static void bebw(void* a0)
    {
    }

    internal static void bebx(void* a0)
    {
    }

    internal static void beby(void* a0)
    {
    }

    internal static void bebz(void* a0)
    {
    }

    internal static void beca(void* a0)
    {
    }

    internal static void becb(void* a0)
    {
    }

    internal static void becc(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord21* becd(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord21*)a0;
    }

    internal static void beer(void* a0)
    {
    }

    internal static void bees(void* a0)
    {
    }

    internal static void beet(void* a0)
    {
    }

    internal static void beeu(void* a0)
    {
    }

    internal static void beev(void* a0)
    {
    }

    internal static void beew(void* a0)
    {
    }

    internal static void beex(void* a0)
    {
    }

    internal static void beey(void* a0)
    {
    }

    internal static void beez(void* a0)
    {
    }

    internal static void befa(void* a0)
    {
    }

    internal static void befb(void* a0)
    {
    }

    internal static void befc(void* a0)
    {
    }

    internal static void befd(void* a0)
    {
    }

    internal static void befe(void* a0)
    {
    }

    internal static void behx(void* a0)
    {
    }

    internal static void behy(void* a0)
    {
    }

    internal static void behz(void* a0)
    {
    }

    internal static void beia(void* a0)
    {
    }

    internal static void beib(void* a0)
    {
    }

    internal static void beic(void* a0)
    {
    }

    internal static void beid(void* a0)
    {
    }

    internal static void beie(void* a0)
    {
    }

    internal static void beif(void* a0)
    {
    }

    internal static void beig(void* a0)
    {
    }

    internal static void bejl(void* a0)
    {
    }

    internal static void bejm(void* a0)
    {
    }

    internal static void bejn(void* a0)
    {
    }

    internal static void bejo(void* a0)
    {
    }

    internal static void bejp(void* a0)
    {
    }

    internal static void bejq(void* a0)
    {
    }

    internal static void bejr(void* a0)
    {
    }

    internal static void bejs(void* a0)
    {
    }

    internal static void bejt(void* a0)
    {
    }

    internal static void beju(void* a0)
    {
    }

    internal static void bejv(void* a0)
    {
    }

    internal static void bejw(void* a0)
    {
    }

    internal static void bejx(void* a0)
    {
    }

    internal static void bejy(void* a0)
    {
    }

    internal static void bejz(void* a0)
    {
    }

    internal static void beka(void* a0)
    {
    }

    internal static void bell(void* a0)
    {
    }

    internal static void belm(void* a0)
    {
    }

    internal static void beln(void* a0)
    {
    }

    internal static void belo(void* a0)
    {
    }

    internal static void belp(void* a0)
    {
    }

    internal static void belq(void* a0)
    {
    }

    internal static void belr(void* a0)
    {
    }

    internal static void bels(void* a0)
    {
    }

    internal static void belt(void* a0)
    {
    }

    internal static void belu(void* a0)
    {
    }

    internal static void beob(void* a0)
    {
    }

    internal static void beoc(void* a0)
    {
    }

    internal static void beod(void* a0)
    {
    }

    internal static void beoe(void* a0)
    {
    }

    internal static void beof(void* a0)
    {
    }

    internal static void beog(void* a0)
    {
    }

    internal static void beoh(void* a0)
    {
    }

    internal static void beoi(void* a0)
    {
    }

    internal static void beoj(void* a0)
    {
    }

    internal static void beok(void* a0)
    {
    }

    internal static void beol(void* a0)
    {
    }

    internal static void beom(void* a0)
    {
    }

    internal static void beon(void* a0)
    {
    }

    internal static void beoo(void* a0)
    {
    }

    internal static object bepv(float a0, float a1, float a2, float a3, object a4)
    {
        return NativeStandIn.HandBack<object>(a4);
    }

    internal static void bevv(void* a0)
    {
    }

    internal static void bevw(void* a0)
    {
    }

    internal static void bevx(void* a0)
    {
    }

    internal static void bevy(void* a0)
    {
    }

    internal static void bevz(void* a0)
    {
    }

    internal static void bewa(void* a0)
    {
    }

    internal static void bewb(void* a0)
    {
    }

    internal static void bewc(void* a0)
    {
    }

    internal static void bewd(void* a0)
    {
    }

    internal static void bewe(void* a0)
    {
    }

    internal static void bewf(void* a0)
    {
    }

    internal static void bewg(void* a0)
    {
    }

    internal static void beyw(void* a0)
    {
    }

    internal static void beyx(void* a0)
    {
    }

    internal static void beyy(void* a0)
    {
    }

    internal static void beyz(void* a0)
    {
    }

    internal static void beza(void* a0)
    {
    }

    internal static void bezb(void* a0)
    {
    }

    internal static void bezc(void* a0)
    {
    }

    internal static void bezd(void* a0)
    {
    }

    internal static void beze(void* a0)
    {
    }

    internal static void bezf(void* a0)
    {
    }

    internal static void bezg(void* a0)
    {
    }

    internal static void bezh(void* a0)
    {
    }

    internal static void bfbi(void* a0)
    {
    }

    internal static void bfbj(void* a0)
    {
    }

    internal static void bfbk(void* a0)
    {
    }

    internal static void bfbl(void* a0)
    {
    }

    internal static void bfbm(void* a0)
    {
    }

    internal static void bfbn(void* a0)
    {
    }

    internal static void bfbo(void* a0)
    {
    }

    internal static void bfbp(void* a0)
    {
    }

    internal static void bfbq(void* a0)
    {
    }

    internal static void bfbr(void* a0)
    {
    }

    internal static void bfbs(void* a0)
    {
    }

    internal static void bfbt(void* a0)
    {
    }

    internal static void bfdu(void* a0)
    {
    }

    internal static void bfdv(void* a0)
    {
    }

    internal static void bfdw(void* a0)
    {
    }

    internal static void bfdx(void* a0)
    {
    }

    internal static void bfdy(void* a0)
    {
    }

    internal static void bfdz(void* a0)
    {
    }

    internal static void bfea(void* a0)
    {
    }

    internal static void bfeb(void* a0)
    {
    }

    internal static void bfec(void* a0)
    {
    }

    internal static void bfed(void* a0)
    {
    }

    internal static void bfee(void* a0)
    {
    }

    internal static void bfef(void* a0)
    {
    }

    internal static void bffu(void* a0)
    {
    }

    internal static void bffv(void* a0)
    {
    }

    internal static void bffw(void* a0)
    {
    }

    internal static void bffx(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.HandleHeader* bffy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.HandleHeader*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock88* bfhw(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock88*)a0;
    }

    internal static void bfix(void* a0)
    {
    }

    internal static void bfiy(void* a0)
    {
    }

    internal static void bfiz(void* a0)
    {
    }

    internal static void bfja(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.HandleState* bfjb(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.HandleState*)a0;
    }

    internal static void bfkn(void* a0)
    {
    }

    internal static void bfko(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.RouteMap* bfkq(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.RouteMap*)a0;
    }

    internal static void bfku(void* a0)
    {
    }

    internal static void bfkv(void* a0)
    {
    }

    internal static void bfkw(void* a0)
    {
    }

    internal static void bfkx(void* a0)
    {
    }

    internal static void bfmu<T1>(object a0, out T1 a1)
    {
        a1 = default;
    }

    internal static dynamic bfmv()
    {
        return null;
    }

    internal static dynamic bfmv(object a0)
    {
        return NativeStandIn.HandBack<object>(a0);
    }

    internal static void bfmw(void* a0)
    {
    }

    internal static void bfmx(void* a0)
    {
    }

    internal static void bfmy(void* a0)
    {
    }

    internal static void bfmz(void* a0)
    {
    }

    internal static void bfne(void* a0)
    {
    }

    internal static void bfnf(void* a0)
    {
    }

    internal static void bfng(void* a0)
    {
    }

    internal static void bfnh(void* a0)
    {
    }

    internal static void bgju(void* a0)
    {
    }

    internal static void bgjv(void* a0)
    {
    }

    internal static void bgjw(void* a0)
    {
    }

    internal static void bgjx(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock117* bgmf(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock117*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock092* bgnf(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock092*)a0;
    }

    internal static void bgny(void* a0)
    {
    }

    internal static void bgnz(void* a0)
    {
    }

    internal static void bgoa(void* a0)
    {
    }

    internal static void bgob(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.StreamChunk* bgoc(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.StreamChunk*)a0;
    }

    internal static void bgpt(void* a0)
    {
    }

    internal static void bgpu(void* a0)
    {
    }

    internal static void bgpv(void* a0)
    {
    }

    internal static void bgpw(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.HandleMap* bgpx(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.HandleMap*)a0;
    }

    internal static void bgqo(void* a0)
    {
    }

    internal static void bgqp(void* a0)
    {
    }

    internal static void bgqq(void* a0)
    {
    }

    internal static void bgqr(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.HandleEntry* bgqs(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.HandleEntry*)a0;
    }

    internal static void bhif(void* a0)
    {
    }

    internal static void bhig(void* a0)
    {
    }

    internal static void bhih(void* a0)
    {
    }

    internal static void bhii(void* a0)
    {
    }

    internal static void bhij(void* a0)
    {
    }

    internal static void bhik(void* a0)
    {
    }

    internal static void bhil(void* a0)
    {
    }

    internal static void bhim(void* a0)
    {
    }

    internal static void bhin(void* a0)
    {
    }

    internal static void bhio(void* a0)
    {
    }

    internal static void bhip(void* a0)
    {
    }

    internal static void bhiq(void* a0)
    {
    }

    internal static void bhir(void* a0)
    {
    }

    internal static void bhis(void* a0)
    {
    }

    internal static void bhit(void* a0)
    {
    }

    internal static void bhiu(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord30* bhiv(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord30*)a0;
    }

    internal static void* bhkz(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (void*)a0;
    }

    internal static void bhlt(void* a0)
    {
    }

    internal static void bhlu(void* a0)
    {
    }

    internal static void bhlv(void* a0)
    {
    }

    internal static void bhlw(void* a0)
    {
    }

    internal static void* bhlx(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (void*)a0;
    }

    internal static void bhnx(void* a0)
    {
    }

    internal static void bhny(void* a0)
    {
    }

    internal static void bhnz(void* a0)
    {
    }

    internal static void bhoa(void* a0)
    {
    }

    internal static void bhob(void* a0)
    {
    }

    internal static void bhoc(void* a0)
    {
    }

    internal static void bhod(void* a0)
    {
    }

    internal static void bhoe(void* a0)
    {
    }

    internal static void bhof(void* a0)
    {
    }

    internal static void bhog(void* a0)
    {
    }

    internal static void bhoh(void* a0)
    {
    }

    internal static void bhoi(void* a0)
    {
    }

    internal static void bhoj(void* a0)
    {
    }

    internal static void bhok(void* a0)
    {
    }

    internal static void bhol(void* a0)
    {
    }

    internal static void bhom(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.FrameChunk* bhon(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.FrameChunk*)a0;
    }

    internal static void bhqk(void* a0)
    {
    }

    internal static void bhql(void* a0)
    {
    }

    internal static void bhqm(void* a0)
    {
    }

    internal static void bhqn(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.RecordState* bhqo(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.RecordState*)a0;
    }

    internal static void bhsa(void* a0)
    {
    }

    internal static void bhsb(void* a0)
    {
    }

    internal static void bhsc(void* a0)
    {
    }

    internal static void bhsd(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BlockInfo* bhse(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BlockInfo*)a0;
    }

    internal static void bhto(void* a0)
    {
    }

    internal static void bhtp(void* a0)
    {
    }

    internal static void bhtq(void* a0)
    {
    }

    internal static void bhtr(void* a0)
    {
    }

    internal static void bhts(void* a0)
    {
    }

    internal static void bhtt(void* a0)
    {
    }

    internal static void bhtu(void* a0)
    {
    }

    internal static void bhtv(void* a0)
    {
    }

    internal static void bhtw(void* a0)
    {
    }

    internal static void bhtx(void* a0)
    {
    }

    internal static void bhty(void* a0)
    {
    }

    internal static void bhtz(void* a0)
    {
    }

    internal static void bhua(void* a0)
    {
    }

    internal static void bhub(void* a0)
    {
    }

    internal static void bhuc(void* a0)
    {
    }

    internal static void bhud(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord32* bhue(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord32*)a0;
    }

    internal static void bhvz(void* a0)
    {
    }

    internal static void bhwa(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.RouteDescriptor* bhwc(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.RouteDescriptor*)a0;
    }

    internal static void bhwg(void* a0)
    {
    }

    internal static void bhwh(void* a0)
    {
    }

    internal static void bhwi(void* a0)
    {
    }

    internal static void bhwj(void* a0)
    {
    }

    internal static void bhyl(void* a0)
    {
    }

    internal static void bhym(void* a0)
    {
    }

    internal static void bhyn(void* a0)
    {
    }

    internal static void bhyo(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BlockEntry* bhyp(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BlockEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock022* biag(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock022*)a0;
    }

    internal static void bibb(void* a0)
    {
    }

    internal static void bibc(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord12* bibe(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord12*)a0;
    }

    internal static void bico(void* a0)
    {
    }

    internal static void bicp(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.LayerHeader* bicr(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.LayerHeader*)a0;
    }

    internal static void bicv(void* a0)
    {
    }

    internal static void bicw(void* a0)
    {
    }

    internal static void bicx(void* a0)
    {
    }

    internal static void bicy(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock052* biew(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock052*)a0;
    }

    internal static void bifl(void* a0)
    {
    }

    internal static void bifm(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.LayerInfo* bifo(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.LayerInfo*)a0;
    }

    internal static void bifs(void* a0)
    {
    }

    internal static void bift(void* a0)
    {
    }

    internal static void bifu(void* a0)
    {
    }

    internal static void bifv(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock1172* biht(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock1172*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock119* biiq(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock119*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock118* bijn(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock118*)a0;
    }

    internal static void bikk(void* a0)
    {
    }

    internal static void bikm(void* a0)
    {
    }

    internal static void bikq(void* a0)
    {
    }

    internal static dynamic bilm(void* a0)
    {
        return null;
    }

    internal static dynamic bilo(void* a0)
    {
        return null;
    }

    internal static dynamic bilp(void* a0)
    {
        return null;
    }

    internal static dynamic bilq(void* a0)
    {
        return null;
    }

    internal static void bisi(void* a0)
    {
    }

    internal static void bisj(void* a0)
    {
    }

    internal static void bisk(void* a0)
    {
    }

    internal static void bisl(void* a0)
    {
    }

    internal static void bism(void* a0)
    {
    }

    internal static void bisn(void* a0)
    {
    }

    internal static void biso(void* a0)
    {
    }

    internal static void bisp(void* a0)
    {
    }

    internal static void bisq(void* a0)
    {
    }

    internal static void bisr(void* a0)
    {
    }

    internal static void biss(void* a0)
    {
    }

    internal static void bist(void* a0)
    {
    }

    internal static void bisu(void* a0)
    {
    }

    internal static void bisv(void* a0)
    {
    }

    internal static void bisw(void* a0)
    {
    }

    internal static void bisx(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord23* bisy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord23*)a0;
    }

    internal static void bjmj(void* a0)
    {
    }

    internal static void bjmk(void* a0)
    {
    }

    internal static void bjml(void* a0)
    {
    }

    internal static void bjmm(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.StreamEntry* bjmn(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.StreamEntry*)a0;
    }

    internal static void bjoc(void* a0)
    {
    }

    internal static void bjod(void* a0)
    {
    }

    internal static void bjoe(void* a0)
    {
    }

    internal static void bjof(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.StreamDescriptor* bjog(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.StreamDescriptor*)a0;
    }

    internal static void bjox(void* a0)
    {
    }

    internal static void bjoy(void* a0)
    {
    }

    internal static void bjoz(void* a0)
    {
    }

    internal static void bjpa(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.StreamLayout* bjpb(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.StreamLayout*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock132* bjrp(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock132*)a0;
    }

    internal static global::Jaltevio.Interop.Template.PageChunk* bkel(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageChunk*)a0;
    }

    internal static void bkem(void* a0)
    {
    }

    internal static void bken(void* a0)
    {
    }

    internal static void bkeo(void* a0)
    {
    }

    internal static void bkep(void* a0)
    {
    }

    internal static void bket(void* a0)
    {
    }

    internal static void bkeu(void* a0)
    {
    }

    internal static void bkev(void* a0)
    {
    }

    internal static void bkew(void* a0)
    {
    }

    internal static void bkex(void* a0)
    {
    }

    internal static void bkey(void* a0)
    {
    }

    internal static void bkez(void* a0)
    {
    }

    internal static void bkfa(void* a0)
    {
    }

    internal static void bkfb(void* a0)
    {
    }

    internal static void bkfc(void* a0)
    {
    }

    internal static void bkfd(void* a0)
    {
    }

    internal static void bkfe(void* a0)
    {
    }

    internal static void bkff(void* a0)
    {
    }

    internal static void bkfg(void* a0)
    {
    }

    internal static void bkfh(void* a0)
    {
    }

    internal static void bkfi(void* a0)
    {
    }

    internal static void bkvi(void* a0)
    {
    }

    internal static void bkvj(void* a0)
    {
    }

    internal static void bkvk(void* a0)
    {
    }

    internal static void bkvl(void* a0)
    {
    }

    internal static void bkvm(void* a0)
    {
    }

    internal static void bkvn(void* a0)
    {
    }

    internal static void bkvo(void* a0)
    {
    }

    internal static void bkvp(void* a0)
    {
    }

    internal static void bkvq(void* a0)
    {
    }

    internal static void bkvr(void* a0)
    {
    }

    internal static void bkvs(void* a0)
    {
    }

    internal static void bkvt(void* a0)
    {
    }

    internal static void bkvu(void* a0)
    {
    }

    internal static void bkvv(void* a0)
    {
    }

    internal static void bkvw(void* a0)
    {
    }

    internal static void bkvx(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.PageInfo* bkvy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageInfo*)a0;
    }

    internal static void bkwq(void* a0)
    {
    }

    internal static void bkwr(void* a0)
    {
    }

    internal static void bkws(void* a0)
    {
    }

    internal static void bkwt(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.RouteChunk* bkwu(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.RouteChunk*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock432* bkzn(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock432*)a0;
    }

    internal static void bldj(void* a0)
    {
    }

    internal static void bldk(void* a0)
    {
    }

    internal static void bldl(void* a0)
    {
    }

    internal static void bldm(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.TokenDescriptor* bldn(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.TokenDescriptor*)a0;
    }

    internal static void bleb(void* a0)
    {
    }

    internal static void blec(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord01* blee(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord01*)a0;
    }

    internal static void blei(void* a0)
    {
    }

    internal static void blej(void* a0)
    {
    }

    internal static void blek(void* a0)
    {
    }

    internal static void blel(void* a0)
    {
    }

    internal static void blez(void* a0)
    {
    }

    internal static void blfa(void* a0)
    {
    }

    internal static void blfb(void* a0)
    {
    }

    internal static void blfc(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord36* blff(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord36*)a0;
    }

    internal static void blfj(void* a0)
    {
    }

    internal static void blfk(void* a0)
    {
    }

    internal static void blfl(void* a0)
    {
    }

    internal static void blfm(void* a0)
    {
    }

    internal static void blga(void* a0)
    {
    }

    internal static void blgb(void* a0)
    {
    }

    internal static void blgc(void* a0)
    {
    }

    internal static void blgd(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord35* blgg(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord35*)a0;
    }

    internal static void blgk(void* a0)
    {
    }

    internal static void blgl(void* a0)
    {
    }

    internal static void blgm(void* a0)
    {
    }

    internal static void blgn(void* a0)
    {
    }

    internal static void blnq(void* a0)
    {
    }

    internal static void blnr(void* a0)
    {
    }

    internal static void blns(void* a0)
    {
    }

    internal static void blnt(void* a0)
    {
    }

    internal static void blnu(void* a0)
    {
    }

    internal static void blnv(void* a0)
    {
    }

    internal static void blnw(void* a0)
    {
    }

    internal static void blnx(void* a0)
    {
    }

    internal static void blny(void* a0)
    {
    }

    internal static void blnz(void* a0)
    {
    }

    internal static void bloa(void* a0)
    {
    }

    internal static void blob(void* a0)
    {
    }

    internal static void bloc(void* a0)
    {
    }

    internal static void blod(void* a0)
    {
    }

    internal static void bloe(void* a0)
    {
    }

    internal static void blof(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord40* blog(void* a0, object a1, void* a2, bool a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord40*)a0;
    }

    internal static void blqd(void* a0)
    {
    }

    internal static void blqe(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord03* blqg(void* a0, object a1, void* a2, bool a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord03*)a0;
    }

    internal static void blqk(void* a0)
    {
    }

    internal static void blql(void* a0)
    {
    }

    internal static void blqm(void* a0)
    {
    }

    internal static void blqn(void* a0)
    {
    }

    internal static void bmjn(void* a0)
    {
    }

    internal static void bmjo(void* a0)
    {
    }

    internal static void bmjp(void* a0)
    {
    }

    internal static void bmjq(void* a0)
    {
    }

    internal static void bmjr(void* a0)
    {
    }

    internal static void bmjs(void* a0)
    {
    }

    internal static void bmjt(void* a0)
    {
    }

    internal static void bmju(void* a0)
    {
    }

    internal static void bmjv(void* a0)
    {
    }

    internal static void bmjw(void* a0)
    {
    }

    internal static void bmjx(void* a0)
    {
    }

    internal static void bmjy(void* a0)
    {
    }

    internal static void bmjz(void* a0)
    {
    }

    internal static void bmka(void* a0)
    {
    }

    internal static void bmkb(void* a0)
    {
    }

    internal static void bmkc(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord44* bmkd(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord44*)a0;
    }

    internal static void bmlx(void* a0)
    {
    }

    internal static void bmly(void* a0)
    {
    }

    internal static void bmlz(void* a0)
    {
    }

    internal static void bmma(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.RouteInfo* bmmb(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.RouteInfo*)a0;
    }

    internal static global::PropertyChangedEventTarget* bmnk(void* a0)
    {
        return (global::PropertyChangedEventTarget*)a0;
    }

    internal static void bmnq(void* a0)
    {
    }

    internal static void bmnr(void* a0)
    {
    }

    internal static void bmvk(void* a0)
    {
    }

    internal static void bmvl(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock522* bmwi(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock522*)a0;
    }

    internal static void bmxu(void* a0)
    {
    }

    internal static void bmxv(void* a0)
    {
    }

    internal static void bmxw(void* a0)
    {
    }

    internal static void bmxx(void* a0)
    {
    }

    internal static void bmxy(void* a0)
    {
    }

    internal static void bmxz(void* a0)
    {
    }

    internal static void bmya(void* a0)
    {
    }

    internal static void bmyb(void* a0)
    {
    }

    internal static void bmyc(void* a0)
    {
    }

    internal static void bmyd(void* a0)
    {
    }

    internal static void bmye(void* a0)
    {
    }

    internal static void bmyf(void* a0)
    {
    }

    internal static void bmyg(void* a0)
    {
    }

    internal static void bmyh(void* a0)
    {
    }

    internal static void bmyi(void* a0)
    {
    }

    internal static void bmyj(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord39* bmyk(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord39*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock452* bnak(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock452*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock612* bnby(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock612*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock582* bnds(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock582*)a0;
    }

    internal static void bnel(void* a0)
    {
    }

    internal static void bnem(void* a0)
    {
    }

    internal static void bnen(void* a0)
    {
    }

    internal static void bneo(void* a0)
    {
    }

    internal static void bnep(void* a0)
    {
    }

    internal static void bneq(void* a0)
    {
    }

    internal static void bner(void* a0)
    {
    }

    internal static void bnes(void* a0)
    {
    }

    internal static void bnet(void* a0)
    {
    }

    internal static void bneu(void* a0)
    {
    }

    internal static void bnev(void* a0)
    {
    }

    internal static void bnew(void* a0)
    {
    }

    internal static void bnex(void* a0)
    {
    }

    internal static void bney(void* a0)
    {
    }

    internal static void bnez(void* a0)
    {
    }

    internal static void bnfa(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord43* bnfb(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord43*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock332* bnhh(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock332*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock342* bniq(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock342*)a0;
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord05* bnjg(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord05*)a0;
    }

    internal static void bnjk(void* a0)
    {
    }

    internal static void bnjl(void* a0)
    {
    }

    internal static void bnjm(void* a0)
    {
    }

    internal static void bnjn(void* a0)
    {
    }

    internal static void bnlc(void* a0)
    {
    }

    internal static void bnld(void* a0)
    {
    }

    internal static void bnle(void* a0)
    {
    }

    internal static void bnlf(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord03* bnli(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord03*)a0;
    }

    internal static void bnlk(void* a0)
    {
    }

    internal static void bnll(void* a0)
    {
    }

    internal static void bnlm(void* a0)
    {
    }

    internal static void bnln(void* a0)
    {
    }

    internal static void bnlo(void* a0)
    {
    }

    internal static void bnlp(void* a0)
    {
    }

    internal static void bnlq(void* a0)
    {
    }

    internal static void bnlr(void* a0)
    {
    }

    internal static void bnls(void* a0)
    {
    }

    internal static void bnlt(void* a0)
    {
    }

    internal static void bnlu(void* a0)
    {
    }

    internal static void bnlv(void* a0)
    {
    }

    internal static void bnlw(void* a0)
    {
    }

    internal static void bnlx(void* a0)
    {
    }

    internal static void bnly(void* a0)
    {
    }

    internal static void bnlz(void* a0)
    {
    }

    internal static void bnrg(void* a0)
    {
    }

    internal static void bnrh(void* a0)
    {
    }

    internal static void bnri(void* a0)
    {
    }

    internal static void bnrj(void* a0)
    {
    }

    internal static void bnrk(void* a0)
    {
    }

    internal static void bnrl(void* a0)
    {
    }

    internal static void bnrm(void* a0)
    {
    }

    internal static void bnrn(void* a0)
    {
    }

    internal static void bnro(void* a0)
    {
    }

    internal static void bnrp(void* a0)
    {
    }

    internal static void bnrq(void* a0)
    {
    }

    internal static void bnrr(void* a0)
    {
    }

    internal static void bnrs(void* a0)
    {
    }

    internal static void bnrt(void* a0)
    {
    }

    internal static void bnru(void* a0)
    {
    }

    internal static void bnrv(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord19* bnrw(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord19*)a0;
    }

    internal static void bnum(void* a0)
    {
    }

    internal static void bnun(void* a0)
    {
    }

    internal static void bnuo(void* a0)
    {
    }

    internal static void bnup(void* a0)
    {
    }

    internal static void bnuq(void* a0)
    {
    }

    internal static void bnur(void* a0)
    {
    }

    internal static void bnus(void* a0)
    {
    }

    internal static void bnut(void* a0)
    {
    }

    internal static void bnuu(void* a0)
    {
    }

    internal static void bnuv(void* a0)
    {
    }

    internal static void bnuw(void* a0)
    {
    }

    internal static void bnux(void* a0)
    {
    }

    internal static void bnwy(void* a0)
    {
    }

    internal static void bnwz(void* a0)
    {
    }

    internal static void bnxa(void* a0)
    {
    }

    internal static void bnxb(void* a0)
    {
    }

    internal static void bnxc(void* a0)
    {
    }

    internal static void bnxd(void* a0)
    {
    }

    internal static void bnxe(void* a0)
    {
    }

    internal static void bnxf(void* a0)
    {
    }

    internal static void bnxg(void* a0)
    {
    }

    internal static void bnxh(void* a0)
    {
    }

    internal static void bnxi(void* a0)
    {
    }

    internal static void bnxj(void* a0)
    {
    }

    internal static void bnzm(void* a0)
    {
    }

    internal static void bnzn(void* a0)
    {
    }

    internal static void bnzo(void* a0)
    {
    }

    internal static void bnzp(void* a0)
    {
    }

    internal static void bnzq(void* a0)
    {
    }

    internal static void bnzr(void* a0)
    {
    }

    internal static void bnzs(void* a0)
    {
    }

    internal static void bnzt(void* a0)
    {
    }

    internal static void bnzu(void* a0)
    {
    }

    internal static void bnzv(void* a0)
    {
    }

    internal static void bnzw(void* a0)
    {
    }

    internal static void bnzx(void* a0)
    {
    }

    internal static void boby(void* a0)
    {
    }

    internal static void bobz(void* a0)
    {
    }

    internal static void boca(void* a0)
    {
    }

    internal static void bocb(void* a0)
    {
    }

    internal static void bocc(void* a0)
    {
    }

    internal static void bocd(void* a0)
    {
    }

    internal static void boce(void* a0)
    {
    }

    internal static void bocf(void* a0)
    {
    }

    internal static void bofj(void* a0)
    {
    }

    internal static void bofk(void* a0)
    {
    }

    internal static void bofl(void* a0)
    {
    }

    internal static void bofm(void* a0)
    {
    }

    internal static void bofn(void* a0)
    {
    }

    internal static void bofo(void* a0)
    {
    }

    internal static void bofp(void* a0)
    {
    }

    internal static void bofq(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeInteropRecord10* boke(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeInteropRecord10*)a0;
    }

    internal static void boki(void* a0)
    {
    }

    internal static void bokj(void* a0)
    {
    }

    internal static void bokk(void* a0)
    {
    }

    internal static void bokl(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock672* boow(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock672*)a0;
    }

    internal static dynamic boty()
    {
        return null;
    }

    internal static void boui(void* a0)
    {
    }

    internal static void boul(void* a0)
    {
    }

    internal static void boum(void* a0)
    {
    }

    internal static void bouo(void* a0)
    {
    }

    internal static void bouq(void* a0)
    {
    }

    internal static void bous(void* a0)
    {
    }

    internal static void bouw(void* a0)
    {
    }

    internal static void bovy(void* a0)
    {
    }

    internal static void boww(void* a0)
    {
    }

    internal static void boyc(void* a0)
    {
    }

    internal static void bpco(void* a0)
    {
    }

    internal static void bpcy(void* a0)
    {
    }

    internal static void bpdw(void* a0)
    {
    }

    internal static void bpeo(void* a0)
    {
    }

    internal static void bphe(void* a0)
    {
    }

    internal static void bpky(void* a0)
    {
    }

    internal static void bpla(void* a0, void* a1)
    {
    }

    internal static void bpld(void* a0)
    {
    }

    internal static void bplq(bool a0)
    {
        NativeStandIn.Write(null, "bplr", a0);
    }

    internal static bool bplr()
    {
        return NativeStandIn.Read<bool>(null, "bplr");
    }

    internal static void bpls(bool a0)
    {
        NativeStandIn.Write(null, "bplt", a0);
    }

    internal static bool bplt()
    {
        return NativeStandIn.Read<bool>(null, "bplt");
    }

    internal static void bplu(bool a0)
    {
        NativeStandIn.Write(null, "bplv", a0);
    }

    internal static bool bplv()
    {
        return NativeStandIn.Read<bool>(null, "bplv");
    }

    internal static void bply(bool a0)
    {
        NativeStandIn.Write(null, "bplz", a0);
    }

    internal static bool bplz()
    {
        return NativeStandIn.Read<bool>(null, "bplz");
    }

    internal static void bpmf(bool a0)
    {
        NativeStandIn.Write(null, "bpmg", a0);
    }

    internal static bool bpmg()
    {
        return NativeStandIn.Read<bool>(null, "bpmg");
    }

    internal static void bpmh(long a0)
    {
        NativeStandIn.Write(null, "bpmi", a0);
    }

    internal static long bpmi()
    {
        return NativeStandIn.Read<long>(null, "bpmi");
    }

    internal static void bpmj(bool a0)
    {
        NativeStandIn.Write(null, "bpmk", a0);
    }

    internal static bool bpmk()
    {
        return NativeStandIn.Read<bool>(null, "bpmk");
    }

    internal static void bpml(bool a0)
    {
        NativeStandIn.Write(null, "bpmm", a0);
    }

    internal static bool bpmm()
    {
        return NativeStandIn.Read<bool>(null, "bpmm");
    }

    internal static void bpmq(global::Jaltevio_.Images.ImageViewerInterpolationTypeEnumTag a0)
    {
        NativeStandIn.Write(null, "bpmr", a0);
    }

    internal static ushort bpmr()
    {
        return NativeStandIn.Read<ushort>(null, "bpmr");
    }

    internal static void bpms(long a0)
    {
        NativeStandIn.Write(null, "bpmt", a0);
    }

    internal static long bpmt()
    {
        return NativeStandIn.Read<long>(null, "bpmt");
    }

    internal static void bpmv(bool a0)
    {
        NativeStandIn.Write(null, "bpmw", a0);
    }

    internal static bool bpmw()
    {
        return NativeStandIn.Read<bool>(null, "bpmw");
    }

    internal static void bpmx(bool a0)
    {
        NativeStandIn.Write(null, "bpmy", a0);
    }

    internal static bool bpmy()
    {
        return NativeStandIn.Read<bool>(null, "bpmy");
    }

    internal static void bpmz(bool a0)
    {
        NativeStandIn.Write(null, "bpna", a0);
    }

    internal static bool bpna()
    {
        return NativeStandIn.Read<bool>(null, "bpna");
    }

    internal static void bpnb(bool a0)
    {
        NativeStandIn.Write(null, "bpnc", a0);
    }

    internal static bool bpnc()
    {
        return NativeStandIn.Read<bool>(null, "bpnc");
    }

    internal static void bpnv(void* a0)
    {
    }

    internal static void bpnz(void* a0)
    {
    }

    internal static sbyte* bpot(void* a0)
    {
        return (sbyte*)NativeStandIn.Part(a0, "bpot", 8);
    }

    internal static void* bpot(object a0)
    {
        return (void*)NativeStandIn.Allocate(8);
    }

    internal static void bpov(void* a0)
    {
    }

    internal static void bppe(void* a0)
    {
    }

    internal static void bppi(void* a0, void* a1, void* a2)
    {
    }

    internal static void bppj(void* a0, void* a1)
    {
    }

    internal static void bppk(void* a0)
    {
    }

    internal static void bppl(void* a0)
    {
    }

    internal static void bppm(void* a0)
    {
    }

    internal static void bppp(void* a0)
    {
    }

    internal static void bppr(void* a0)
    {
    }

    internal static void bpps(void* a0)
    {
    }

    internal static void bppt(void* a0)
    {
    }

    internal static void bppz(void* a0, int a1, int a2)
    {
    }

    internal static void bpqa(void* a0)
    {
    }

    internal static void bpqc(void* a0)
    {
    }

    internal static void bpqe(void* a0)
    {
    }

    internal static void bpqg(void* a0)
    {
    }

    internal static void bpqi(void* a0)
    {
    }

    internal static void bpqk(void* a0)
    {
    }

    internal static void bpqm(void* a0)
    {
    }

    internal static void bpqo(void* a0)
    {
    }

    internal static void bpqq(void* a0)
    {
    }

    internal static void bpqs(void* a0)
    {
    }

    internal static void bpqu(void* a0)
    {
    }

    internal static void bpqw(void* a0)
    {
    }

    internal static void bpqy(void* a0)
    {
    }

    internal static void bpra(void* a0)
    {
    }

    internal static void bprc(void* a0)
    {
    }

    internal static void bpre(void* a0)
    {
    }

    internal static void bprg(void* a0)
    {
    }

    internal static void bpri(void* a0)
    {
    }

    internal static void bprk(void* a0)
    {
    }

    internal static void bprm(void* a0)
    {
    }

    internal static void bpro(void* a0)
    {
    }

    internal static void bprq(void* a0)
    {
    }

    internal static void bprs(void* a0)
    {
    }

    internal static void bpru(void* a0)
    {
    }

    internal static void bprw(void* a0)
    {
    }

    internal static void bpry(void* a0)
    {
    }

    internal static void bpsa(void* a0)
    {
    }

    internal static void bpsc(void* a0)
    {
    }

    internal static void bpse(void* a0)
    {
    }

    internal static void bpsg(void* a0)
    {
    }

    internal static void bpsi(void* a0)
    {
    }

    internal static void bpsk(void* a0)
    {
    }

    internal static void bpsm(void* a0)
    {
    }

    internal static void bpso(void* a0)
    {
    }

    internal static void bpsq(void* a0)
    {
    }

    internal static void bpss(void* a0)
    {
    }

    internal static void bpsu(void* a0)
    {
    }

    internal static void bpsw(void* a0)
    {
    }

    internal static void bpsy(void* a0)
    {
    }

    internal static void bpta(void* a0)
    {
    }

    internal static void bptc(void* a0)
    {
    }

    internal static void bpte(void* a0)
    {
    }

    internal static void bptg(void* a0)
    {
    }

    internal static void bpti(void* a0)
    {
    }

    internal static dynamic bptl(void* a0)
    {
        return null;
    }

    internal static dynamic bptm(void* a0)
    {
        return null;
    }

    internal static dynamic bptn(void* a0)
    {
        return null;
    }

    internal static dynamic bpto(void* a0)
    {
        return null;
    }

    internal static void bptq(void* a0, float a1, float a2)
    {
    }

    internal static void bptr(void* a0)
    {
    }

    internal static void bptt(void* a0)
    {
    }

    internal static void bptv(void* a0)
    {
    }

    internal static global::Jaltevio_.Drawing.Template.FloatRecord16* bpua(void* a0)
    {
        return (global::Jaltevio_.Drawing.Template.FloatRecord16*)NativeStandIn.Part(a0, "bpua", (ulong)sizeof(global::Jaltevio_.Drawing.Template.FloatRecord16));
    }

    internal static int* bpub(void* a0)
    {
        return (int*)NativeStandIn.Part(a0, "bpub", 8);
    }

    internal static double* bpuc(void* a0)
    {
        return (double*)NativeStandIn.Part(a0, "bpuc", 8);
    }

    internal static global::Jaltevio_.Drawing.Template.FloatRecord16* bpud(void* a0)
    {
        return (global::Jaltevio_.Drawing.Template.FloatRecord16*)NativeStandIn.Part(a0, "bpud", (ulong)sizeof(global::Jaltevio_.Drawing.Template.FloatRecord16));
    }

    internal static void* bpue(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpue", 8);
    }

    internal static double* bpuf(void* a0)
    {
        return (double*)NativeStandIn.Part(a0, "bpuf", 8);
    }

    internal static global::boost.tuples.bmb* bpuh(void* a0, ulong a1)
    {
        return (global::boost.tuples.bmb*)NativeStandIn.Part(a0, "bpuh", (ulong)sizeof(global::boost.tuples.bmb));
    }

    internal static void* bpui(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpui", 8);
    }

    internal static global::boost.tuples.bma* bpuj(void* a0, ulong a1)
    {
        return (global::boost.tuples.bma*)NativeStandIn.Part(a0, "bpuj", (ulong)sizeof(global::boost.tuples.bma));
    }

    internal static void* bpuk(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpuk", 8);
    }

    internal static void bpul(void* a0, void* a1)
    {
    }

    internal static void bpum(void* a0, void* a1, void* a2)
    {
    }

    internal static void bpun(void* a0)
    {
    }

    internal static void bpuo(void* a0)
    {
    }

    internal static void bpve(void* a0)
    {
    }

    internal static void* bpvn(void* a0, ulong a1)
    {
        return (void*)NativeStandIn.Part(a0, "bpvn", 8);
    }

    internal static void* bpvo(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpvo", 8);
    }

    internal static void bpvs(void* a0)
    {
    }

    internal static void bpvu(void* a0)
    {
    }

    internal static void bpvw(void* a0)
    {
    }

    internal static void bpvy(void* a0)
    {
    }

    internal static void bpwa(void* a0)
    {
    }

    internal static void bpwc(void* a0)
    {
    }

    internal static void bpwe(void* a0)
    {
    }

    internal static void bpwg(void* a0)
    {
    }

    internal static void bpwi(void* a0)
    {
    }

    internal static void bpwk(void* a0)
    {
    }

    internal static void bpwm(void* a0)
    {
    }

    internal static void bpwo(void* a0)
    {
    }

    internal static void bpwq(void* a0)
    {
    }

    internal static void bpws(void* a0)
    {
    }

    internal static void bpwu(void* a0)
    {
    }

    internal static void bpww(void* a0)
    {
    }

    internal static void bpwy(void* a0)
    {
    }

    internal static void bpxa(void* a0)
    {
    }

    internal static void bpxc(void* a0)
    {
    }

    internal static void bpxe(void* a0)
    {
    }

    internal static void bpxg(void* a0)
    {
    }

    internal static void bpxi(void* a0)
    {
    }

    internal static void bpxl(void* a0)
    {
    }

    internal static void bpxn(void* a0)
    {
    }

    internal static void bpxp(void* a0)
    {
    }

    internal static void bpxr(void* a0)
    {
    }

    internal static void bpyb(void* a0)
    {
    }

    internal static void* bpyn(void* a0, ulong a1)
    {
        return (void*)NativeStandIn.Part(a0, "bpyn", 8);
    }

    internal static void* bpyo(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpyo", 8);
    }

    internal static global::NativeLayouts.xb* bpyq(void* a0, ulong a1)
    {
        return (global::NativeLayouts.xb*)NativeStandIn.Part(a0, "bpyq", 8);
    }

    internal static void* bpyr(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpyr", 8);
    }

    internal static void* bpzb(void* a0, ulong a1)
    {
        return (void*)NativeStandIn.Part(a0, "bpzb", 8);
    }

    internal static global::Jaltevio_.System.Type* bpze(void* a0, ulong a1)
    {
        return (global::Jaltevio_.System.Type*)NativeStandIn.Part(a0, "bpze", 8);
    }

    internal static void* bpzf(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpzf", 8);
    }

    internal static long* bpzn(void* a0, ulong a1)
    {
        return (long*)NativeStandIn.Part(a0, "bpzn", 8);
    }

    internal static int bpzo(void* a0)
    {
        return default(int);
    }

    internal static void* bpzt(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bpzt", 8);
    }

    internal static void bpzz(void* a0)
    {
    }

    internal static void bqal(void* a0)
    {
    }

    internal static float* bqao(void* a0, ulong a1)
    {
        return (float*)NativeStandIn.Part(a0, "bqao", 8);
    }

    internal static void* bqap(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bqap", 8);
    }

    internal static void* bqay(void* a0)
    {
        return (void*)NativeStandIn.Part(a0, "bqay", 8);
    }

    internal static double* bqaz(void* a0, ulong a1)
    {
        return (double*)NativeStandIn.Part(a0, "bqaz", 8);
    }

    internal static void bqbn(void* a0)
    {
    }

    internal static void bqbo(void* a0)
    {
    }

    internal static void bqce(void* a0)
    {
    }

    internal static void bqcf(void* a0)
    {
    }

    internal static void bqci(void* a0)
    {
    }

    internal static void bqck(void* a0)
    {
    }

    internal static void bqcm(void* a0)
    {
    }

    internal static void bqco(void* a0)
    {
    }

    internal static void bqcq(void* a0)
    {
    }

    internal static void bqcs(void* a0)
    {
    }

    internal static void bqcu(void* a0)
    {
    }

    internal static void bqcw(void* a0)
    {
    }

    internal static void bqcy(void* a0)
    {
    }

    internal static void bqda(void* a0)
    {
    }

    internal static void bqdc(void* a0)
    {
    }

    internal static void bqif(void* a0)
    {
    }

    internal static void bqna(void* a0)
    {
    }

    internal static void bqnc(void* a0)
    {
    }

    internal static void bqne(void* a0)
    {
    }

    internal static void bqng(void* a0)
    {
    }

    internal static void bqni(void* a0)
    {
    }

    internal static void bqnk(void* a0)
    {
    }

    internal static void bqnm(void* a0)
    {
    }

    internal static void bqno(void* a0)
    {
    }

    internal static void bqnq(void* a0)
    {
    }

    internal static void bqns(void* a0)
    {
    }

    internal static void bqpj(void* a0, ushort a1, byte a2, byte a3, byte a4, byte a5, byte a6, ushort a7)
    {
    }

    internal static void bqps(void* a0)
    {
    }

    internal static void bqpt(void* a0)
    {
    }

    internal static void bqtf(void* a0)
    {
    }

    internal static void bqth(void* a0)
    {
    }

    internal static void bqtk(void* a0)
    {
    }

    internal static void bqtm(void* a0)
    {
    }

    internal static void bqto(void* a0)
    {
    }

    internal static void bqts(void* a0)
    {
    }

    internal static void bqtt(void* a0)
    {
    }

    internal static void bqtv(void* a0)
    {
    }

    internal static void bqtx(void* a0)
    {
    }

    internal static void bqvy(void* a0)
    {
    }

    internal static void bqwa(void* a0)
    {
    }

    internal static void bqwc(void* a0)
    {
    }

    internal static void bqwe(void* a0)
    {
    }

    internal static void bqwg(void* a0)
    {
    }

    internal static void bqwi(void* a0)
    {
    }

    internal static void bqwk(void* a0)
    {
    }

    internal static void bqwm(void* a0)
    {
    }

    internal static void bqwo(void* a0)
    {
    }

    internal static void bqwq(void* a0)
    {
    }

    internal static bool brby()
    {
        return NativeStandIn.Read<bool>(null, "brby");
    }

    internal static bool brbz()
    {
        return NativeStandIn.Read<bool>(null, "brbz");
    }

    internal static int breh(void* a0)
    {
        return default(int);
    }

    internal static bool brei(void* a0)
    {
        return default(bool);
    }

    internal static void breo(void* a0)
    {
    }

    internal static void breq(void* a0)
    {
    }

    internal static void bres(void* a0)
    {
    }

    internal static void breu(void* a0)
    {
    }

    internal static void brew(void* a0)
    {
    }

    internal static void brey(void* a0)
    {
    }

    internal static void brfa(void* a0)
    {
    }

    internal static void brff(void* a0)
    {
    }

    internal static dynamic brmd(void* a0)
    {
        return null;
    }

    internal static dynamic brme(void* a0)
    {
        return null;
    }

    internal static dynamic brnd(void* a0)
    {
        return null;
    }

    internal static dynamic brne(void* a0)
    {
        return null;
    }

    internal static void brnf(void* a0, int a1, int a2)
    {
    }

    internal static dynamic brnp(void* a0)
    {
        return null;
    }

    internal static dynamic brnq(void* a0)
    {
        return null;
    }

    internal static void brnr(void* a0, float a1, float a2)
    {
    }

    internal static void broj(void* a0)
    {
    }

    internal static void brol(void* a0)
    {
    }

    internal static void brpb(void* a0)
    {
    }

    internal static void brpd(void* a0)
    {
    }

    internal static void brpf(void* a0)
    {
    }

    internal static void brph(void* a0)
    {
    }

    internal static void brqx(void* a0)
    {
    }

    internal static void brqy(void* a0)
    {
    }

    internal static void brqz(void* a0)
    {
    }

    internal static void brra(void* a0)
    {
    }

    internal static void brrb(void* a0)
    {
    }

    internal static void brrc(void* a0)
    {
    }

    internal static void brsp(void* a0)
    {
    }

    internal static void brsq(void* a0)
    {
    }

    internal static void brsr(void* a0)
    {
    }

    internal static void brss(void* a0)
    {
    }

    internal static void brst(void* a0)
    {
    }

    internal static void brsu(void* a0)
    {
    }

    internal static void brva(void* a0)
    {
    }

    internal static void brvb(void* a0)
    {
    }

    internal static void brvc(void* a0)
    {
    }

    internal static void brvm(void* a0)
    {
    }

    internal static void brvn(void* a0)
    {
    }

    internal static void brvv(void* a0)
    {
    }

    internal static void brvw(void* a0)
    {
    }

    internal static void brvx(void* a0)
    {
    }

    internal static void brwk(void* a0)
    {
    }

    internal static void brwl(void* a0)
    {
    }

    internal static void brww(void* a0)
    {
    }

    internal static void brxl(void* a0)
    {
    }

    internal static void brxm(void* a0)
    {
    }

    internal static void bryo(void* a0)
    {
    }

    internal static void bryp(void* a0)
    {
    }

    internal static void bryq(void* a0)
    {
    }

    internal static void brze(void* a0)
    {
    }

    internal static void brzf(void* a0)
    {
    }

    internal static void brzo(void* a0)
    {
    }

    internal static dynamic brzs(void* a0)
    {
        return null;
    }

    internal static dynamic brzt(void* a0)
    {
        return null;
    }

    internal static dynamic brzu(void* a0)
    {
        return null;
    }

    internal static dynamic brzv(void* a0)
    {
        return null;
    }

    internal static void brzw(void* a0)
    {
    }

    internal static void bsbh(void* a0)
    {
    }

    internal static void bsbi(void* a0)
    {
    }

    internal static void bsbj(void* a0)
    {
    }

    internal static void bsbn(void* a0)
    {
    }

    internal static void bsbo(void* a0)
    {
    }

    internal static void bsbu(void* a0)
    {
    }

    internal static void bsct(void* a0)
    {
    }

    internal static void bscu(void* a0)
    {
    }

    internal static void bscv(void* a0)
    {
    }

    internal static void bscw(void* a0)
    {
    }

    internal static void bscx(void* a0)
    {
    }

    internal static void bscz(void* a0)
    {
    }

    internal static void bsdx(void* a0)
    {
    }

    internal static void bsdy(void* a0)
    {
    }

    internal static void bsdz(void* a0)
    {
    }

    internal static void bsea(void* a0)
    {
    }

    internal static void bseb(void* a0)
    {
    }

    internal static void bsed(void* a0)
    {
    }

    internal static void bsfb(void* a0)
    {
    }

    internal static void bsfc(void* a0)
    {
    }

    internal static void bsfd(void* a0)
    {
    }

    internal static void bsfe(void* a0)
    {
    }

    internal static void bsff(void* a0)
    {
    }

    internal static void bsfh(void* a0)
    {
    }

    internal static void bsgm(global::Jaltevio_.Geometry.TwoD.ConnectivityEnumTag a0)
    {
        NativeStandIn.Write(null, "bsgn", a0);
    }

    internal static ushort bsgn()
    {
        return NativeStandIn.Read<ushort>(null, "bsgn");
    }

    internal static void bsjn(void* a0)
    {
    }

    internal static void bsob(void* a0)
    {
    }

    internal static void bsod(void* a0)
    {
    }

    internal static void bsof(void* a0)
    {
    }

    internal static void bsoh(void* a0)
    {
    }

    internal static void bsoj(void* a0)
    {
    }

    internal static void bsol(void* a0)
    {
    }

    internal static void bson(void* a0)
    {
    }

    internal static void bsop(void* a0)
    {
    }

    internal static void bsor(void* a0)
    {
    }

    internal static void bssk(void* a0)
    {
    }

    internal static void bsye(void* a0)
    {
    }

    internal static void bsyu(void* a0)
    {
    }

    internal static void bsyv(void* a0)
    {
    }

    internal static void bsyw(void* a0)
    {
    }

    internal static void bszx(void* a0)
    {
    }

    internal static void bszy(void* a0)
    {
    }

    internal static void btak(void* a0)
    {
    }

    internal static void btal(void* a0)
    {
    }

    internal static void btam(void* a0)
    {
    }

    internal static dynamic btba(void* a0, ulong a1)
    {
        return null;
    }

    internal static int btbb(void* a0)
    {
        return default(int);
    }

    internal static void btbe(void* a0)
    {
    }

    internal static void btbf(void* a0)
    {
    }

    internal static void btbg(void* a0)
    {
    }

    internal static void btbm(void* a0)
    {
    }

    internal static void btcn(void* a0)
    {
    }

    internal static void btco(void* a0)
    {
    }

    internal static void bted(void* a0)
    {
    }

    internal static void btee(void* a0)
    {
    }

    internal static bool btei(void* a0, ulong a1)
    {
        return default(bool);
    }

    internal static void btfc(void* a0)
    {
    }

    internal static void btfd(void* a0)
    {
    }

    internal static void btfm(void* a0)
    {
    }

    internal static void btfo(void* a0)
    {
    }

    internal static void btgg(void* a0)
    {
    }

    internal static void btgh(void* a0)
    {
    }

    internal static void btgi(void* a0)
    {
    }

    internal static void btgj(void* a0)
    {
    }

    internal static int btgv(void* a0)
    {
        return default(int);
    }

    internal static void btgy(void* a0)
    {
    }

    internal static void btha(void* a0)
    {
    }

    internal static void bthb(void* a0)
    {
    }

    internal static void bthn(void* a0)
    {
    }

    internal static void btho(void* a0)
    {
    }

    internal static void btjt(void* a0)
    {
    }

    internal static void btle(void* a0)
    {
    }

    internal static void btmf(void* a0)
    {
    }

    internal static void btmg(void* a0)
    {
    }

    internal static void btmo(void* a0)
    {
    }

    internal static void btmy(void* a0)
    {
    }

    internal static void btmz(void* a0)
    {
    }

    internal static void btnf(void* a0)
    {
    }

    internal static void btng(void* a0)
    {
    }

    internal static void btnp(void* a0)
    {
    }

    internal static void btom(void* a0)
    {
    }

    internal static void bton(void* a0)
    {
    }

    internal static void btoo(void* a0)
    {
    }

    internal static void btoy(void* a0)
    {
    }

    internal static void btoz(void* a0)
    {
    }

    internal static void btpq(void* a0)
    {
    }

    internal static void btqc(void* a0)
    {
    }

    internal static void btqd(void* a0)
    {
    }

    internal static void btqe(void* a0)
    {
    }

    internal static void btqr(void* a0)
    {
    }

    internal static void btqs(void* a0)
    {
    }

    internal static void btqt(void* a0)
    {
    }

    internal static void btqw(void* a0)
    {
    }

    internal static void btqy(void* a0)
    {
    }

    internal static void btra(void* a0)
    {
    }

    internal static void btrc(void* a0)
    {
    }

    internal static void btre(void* a0)
    {
    }

    internal static void btrg(void* a0)
    {
    }

    internal static global::NativeLayouts.UnmanagedTypeTable* btrw(void* a0)
    {
        return (global::NativeLayouts.UnmanagedTypeTable*)a0;
    }

    internal static dynamic btsn(void* a0)
    {
        return null;
    }

    internal static dynamic btso(void* a0)
    {
        return null;
    }

    internal static dynamic btsp(void* a0)
    {
        return null;
    }

    internal static dynamic btsq(void* a0)
    {
        return null;
    }

    internal static void btsu(void* a0, void* a1, void* a2)
    {
    }

    internal static global::NativeLayouts.NativeBlock41* btyv(void* a0, ulong a1)
    {
        return (global::NativeLayouts.NativeBlock41*)NativeStandIn.Part(a0, "btyv", (ulong)sizeof(global::NativeLayouts.NativeBlock41));
    }

    internal static long btyw(void* a0)
    {
        return default(long);
    }

    internal static global::Jaltevio_.Drawing.Template.DoubleRecord16* bubo(void* a0, ulong a1)
    {
        return (global::Jaltevio_.Drawing.Template.DoubleRecord16*)NativeStandIn.Part(a0, "bubo", (ulong)sizeof(global::Jaltevio_.Drawing.Template.DoubleRecord16));
    }

    internal static long bubp(void* a0)
    {
        return default(long);
    }

    internal static dynamic bubs(void* a0, ulong a1)
    {
        return null;
    }

    internal static long bubt(void* a0)
    {
        return default(long);
    }

    internal static long* bubu(void* a0, ulong a1)
    {
        return (long*)NativeStandIn.Part(a0, "bubu", 8);
    }

    internal static long bubv(void* a0)
    {
        return default(long);
    }

    internal static global::Jaltevio_.ObjectSets.Key* bucc(void* a0, ulong a1)
    {
        return (global::Jaltevio_.ObjectSets.Key*)NativeStandIn.Part(a0, "bucc", 8);
    }

    internal static long bucd(void* a0)
    {
        return default(long);
    }

    internal static global::NativeLayouts.bgz* bucg(void* a0, ulong a1)
    {
        return (global::NativeLayouts.bgz*)NativeStandIn.Part(a0, "bucg", (ulong)sizeof(global::NativeLayouts.bgz));
    }

    internal static long buch(void* a0)
    {
        return default(long);
    }

    internal static global::NativeLayouts.bhb* buck(void* a0, ulong a1)
    {
        return (global::NativeLayouts.bhb*)NativeStandIn.Part(a0, "buck", (ulong)sizeof(global::NativeLayouts.bhb));
    }

    internal static long bucl(void* a0)
    {
        return default(long);
    }

    internal static ulong* buco(void* a0, ulong a1)
    {
        return (ulong*)NativeStandIn.Part(a0, "buco", 8);
    }

    internal static long bucp(void* a0)
    {
        return default(long);
    }

    internal static int* bucs(void* a0, ulong a1)
    {
        return (int*)NativeStandIn.Part(a0, "bucs", 8);
    }

    internal static long buct(void* a0)
    {
        return default(long);
    }

    internal static ushort* bucw(void* a0, ulong a1)
    {
        return (ushort*)NativeStandIn.Part(a0, "bucw", 8);
    }

    internal static long bucx(void* a0)
    {
        return default(long);
    }

    internal static short* buda(void* a0, ulong a1)
    {
        return (short*)NativeStandIn.Part(a0, "buda", 8);
    }

    internal static long budb(void* a0)
    {
        return default(long);
    }

    internal static sbyte* bude(void* a0, ulong a1)
    {
        return (sbyte*)NativeStandIn.Part(a0, "bude", 8);
    }

    internal static long budf(void* a0)
    {
        return default(long);
    }

    internal static global::Jaltevio_.Drawing.Template.IntRecord8* budi(void* a0, ulong a1)
    {
        return (global::Jaltevio_.Drawing.Template.IntRecord8*)NativeStandIn.Part(a0, "budi", (ulong)sizeof(global::Jaltevio_.Drawing.Template.IntRecord8));
    }

    internal static long budj(void* a0)
    {
        return default(long);
    }

    internal static uint* budn(void* a0, ulong a1)
    {
        return (uint*)NativeStandIn.Part(a0, "budn", 8);
    }

    internal static long bueb(void* a0)
    {
        return default(long);
    }

    internal static void bufa(void* a0, long a1)
    {
    }

    internal static dynamic bufc(void* a0)
    {
        return null;
    }

    internal static dynamic bufd(void* a0)
    {
        return null;
    }

    internal static dynamic buff(void* a0)
    {
        return null;
    }

    internal static dynamic bufg(void* a0)
    {
        return null;
    }

    internal static long bufh(void* a0)
    {
        return default(long);
    }

    internal static void buqh(void* a0)
    {
    }

    internal static void buqi(void* a0)
    {
    }

    internal static void buqj(void* a0)
    {
    }

    internal static void burf(void* a0)
    {
    }

    internal static void burg(void* a0)
    {
    }

    internal static void busa(void* a0)
    {
    }

    internal static void bush(void* a0)
    {
    }

    internal static void busu(void* a0)
    {
    }

    internal static void bute(void* a0)
    {
    }

    internal static void butu(void* a0)
    {
    }

    internal static void butv(void* a0)
    {
    }

    internal static void butw(void* a0)
    {
    }

    internal static void buun(void* a0)
    {
    }

    internal static void buwf(void* a0)
    {
    }

    internal static void buwg(void* a0)
    {
    }

    internal static void buwh(void* a0)
    {
    }

    internal static void buwl(void* a0)
    {
    }

    internal static void buwm(void* a0)
    {
    }

    internal static void buwn(void* a0)
    {
    }

    internal static void buwo(void* a0)
    {
    }

    internal static void buwp(void* a0)
    {
    }

    internal static void buwq(void* a0)
    {
    }

    internal static void buwr(void* a0)
    {
    }

    internal static void buws(void* a0)
    {
    }

    internal static void buxg(void* a0)
    {
    }

    internal static void buyk(void* a0)
    {
    }

    internal static void buyn(void* a0)
    {
    }

    internal static void buyo(void* a0)
    {
    }

    internal static void buze(void* a0)
    {
    }

    internal static void buzg(void* a0)
    {
    }

    internal static void buzh(void* a0)
    {
    }

    internal static void bvaa(void* a0)
    {
    }

    internal static void bver(void* a0)
    {
    }

    internal static void bvfp(void* a0)
    {
    }

    internal static void bvhg(int a0)
    {
        NativeStandIn.Write(null, "bvhh", a0);
    }

    internal static int bvhh()
    {
        return NativeStandIn.Read<int>(null, "bvhh");
    }

    internal static void bvhi(int a0)
    {
        NativeStandIn.Write(null, "bvhj", a0);
    }

    internal static int bvhj()
    {
        return NativeStandIn.Read<int>(null, "bvhj");
    }

    internal static void bvoo(void* a0)
    {
    }

    internal static void bvor(void* a0)
    {
    }

    internal static void bvss(bool a0)
    {
        NativeStandIn.Write(null, "brbz", a0);
    }

    internal static void bvst(bool a0)
    {
        NativeStandIn.Write(null, "brby", a0);
    }
}
