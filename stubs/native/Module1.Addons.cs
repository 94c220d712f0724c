// Stand-in of the native engine: the Module1 members that only parts 013, 019 and 025 call (kriging,
// colour segmentation, matching, reconstruction, neural networks and classification). No engine
// behind them: setters hold what they are given and getters hand it back; the rest do nothing and
// hand back nothing.
using System;

internal partial class Module1
{
	private static global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag s_GradientBackPropagationEngine_DefaultValuesClass__Default_Learnig_Mode;
	private static double s_GradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate;
	private static double s_GradientBackPropagationEngine_DefaultValuesClass__Default_Momentum;
	private static bool s_GradientBackPropagationEngine_DefaultValuesClass__Default_RandomizeSamples;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_InitialUpdateValue;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MaxUpdateValue;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MinUpdateValue;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_Momentum;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueDecreaseFactor;
	private static double s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueIncreaseFactor;
	private static bool s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UseBackTracking;
	private static global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag s_SingleValroRexworkOptimizer_BalanceLearnSamples;
	private static bool s_SingleValroRexworkOptimizer_ConfirmResult;
	private static int s_SingleValroRexworkOptimizer_MaxNeurons;
	private static int s_SingleValroRexworkOptimizer_MinNeurons;
	private static bool s_SingleValroRexworkOptimizer_SplitSamples;
	private static bool s_SingleValroRexworkOptimizer_StopIfEvaluationIncrease;
	private static bool s_SingleValroRexworkOptimizer_UseOneNeuronIfTwoClasses;
	private static double s_SingleValroRexworkOptimizer_ValidationRatio;

	internal static unsafe void AttachCauchyPropertyChanged(global::Jaltevio.Interop.Template.ProxyStruct* a0) { }
	internal static unsafe void AttachCauchyPropertyChanging(global::Jaltevio.Interop.Template.ProxyStruct* a0) { }
	internal static unsafe void AttachCubicPropertyChanged(global::Jaltevio.Interop.Template.CubicProxyStruct* a0) { }
	internal static unsafe void AttachCubicPropertyChanging(global::Jaltevio.Interop.Template.CubicProxyStruct* a0) { }
	internal static unsafe void DetachCauchyPropertyChanged(global::Jaltevio.Interop.Template.ProxyStruct* a0) { }
	internal static unsafe void DetachCauchyPropertyChanging(global::Jaltevio.Interop.Template.ProxyStruct* a0) { }
	internal static unsafe void DetachCubicPropertyChanged(global::Jaltevio.Interop.Template.CubicProxyStruct* a0) { }
	internal static unsafe void DetachCubicPropertyChanging(global::Jaltevio.Interop.Template.CubicProxyStruct* a0) { }
	internal static unsafe global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag GradientBackPropagationEngine_DefaultValuesClass__get_Default_Learnig_Mode() { return s_GradientBackPropagationEngine_DefaultValuesClass__Default_Learnig_Mode; }
	internal static unsafe double GradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate() { return s_GradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate; }
	internal static unsafe double GradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum() { return s_GradientBackPropagationEngine_DefaultValuesClass__Default_Momentum; }
	internal static unsafe bool GradientBackPropagationEngine_DefaultValuesClass__get_Default_RandomizeSamples() { return s_GradientBackPropagationEngine_DefaultValuesClass__Default_RandomizeSamples; }
	internal static unsafe void GradientBackPropagationEngine_DefaultValuesClass__set_Default_Learnig_Mode(global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag a0) { s_GradientBackPropagationEngine_DefaultValuesClass__Default_Learnig_Mode = a0; }
	internal static unsafe void GradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(double a0) { s_GradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate = a0; }
	internal static unsafe void GradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(double a0) { s_GradientBackPropagationEngine_DefaultValuesClass__Default_Momentum = a0; }
	internal static unsafe void GradientBackPropagationEngine_DefaultValuesClass__set_Default_RandomizeSamples(bool a0) { s_GradientBackPropagationEngine_DefaultValuesClass__Default_RandomizeSamples = a0; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_InitialUpdateValue() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_InitialUpdateValue; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MaxUpdateValue() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MaxUpdateValue; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MinUpdateValue() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MinUpdateValue; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_Momentum; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueDecreaseFactor() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueDecreaseFactor; }
	internal static unsafe double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueIncreaseFactor() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueIncreaseFactor; }
	internal static unsafe bool RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UseBackTracking() { return s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UseBackTracking; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_InitialUpdateValue(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_InitialUpdateValue = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_LearningRate = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MaxUpdateValue(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MaxUpdateValue = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MinUpdateValue(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_MinUpdateValue = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_Momentum = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueDecreaseFactor(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueDecreaseFactor = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueIncreaseFactor(double a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UpdateValueIncreaseFactor = a0; }
	internal static unsafe void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UseBackTracking(bool a0) { s_RPropGradientBackPropagationEngine_DefaultValuesClass__Default_UseBackTracking = a0; }
	internal static unsafe global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnum SingleValroRexworkOptimizer_get_BalanceLearnSamples() { return s_SingleValroRexworkOptimizer_BalanceLearnSamples; }
	internal static unsafe bool SingleValroRexworkOptimizer_get_ConfirmResult() { return s_SingleValroRexworkOptimizer_ConfirmResult; }
	internal static unsafe int SingleValroRexworkOptimizer_get_MaxNeurons() { return s_SingleValroRexworkOptimizer_MaxNeurons; }
	internal static unsafe int SingleValroRexworkOptimizer_get_MinNeurons() { return s_SingleValroRexworkOptimizer_MinNeurons; }
	internal static unsafe bool SingleValroRexworkOptimizer_get_SplitSamples() { return s_SingleValroRexworkOptimizer_SplitSamples; }
	internal static unsafe bool SingleValroRexworkOptimizer_get_StopIfEvaluationIncrease() { return s_SingleValroRexworkOptimizer_StopIfEvaluationIncrease; }
	internal static unsafe bool SingleValroRexworkOptimizer_get_UseOneNeuronIfTwoClasses() { return s_SingleValroRexworkOptimizer_UseOneNeuronIfTwoClasses; }
	internal static unsafe double SingleValroRexworkOptimizer_get_ValidationRatio() { return s_SingleValroRexworkOptimizer_ValidationRatio; }
	internal static unsafe void SingleValroRexworkOptimizer_set_BalanceLearnSamples(global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag a0) { s_SingleValroRexworkOptimizer_BalanceLearnSamples = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_ConfirmResult(bool a0) { s_SingleValroRexworkOptimizer_ConfirmResult = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_MaxNeurons(int a0) { s_SingleValroRexworkOptimizer_MaxNeurons = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_MinNeurons(int a0) { s_SingleValroRexworkOptimizer_MinNeurons = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_SplitSamples(bool a0) { s_SingleValroRexworkOptimizer_SplitSamples = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_StopIfEvaluationIncrease(bool a0) { s_SingleValroRexworkOptimizer_StopIfEvaluationIncrease = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_UseOneNeuronIfTwoClasses(bool a0) { s_SingleValroRexworkOptimizer_UseOneNeuronIfTwoClasses = a0; }
	internal static unsafe void SingleValroRexworkOptimizer_set_ValidationRatio(double a0) { s_SingleValroRexworkOptimizer_ValidationRatio = a0; }
	internal static unsafe void TypeJaltevio_IBinaryConverter_deconstructor(global::Jaltevio.System.Template.NativeHandle032* a0) { }
	internal static unsafe void TypeJaltevio_IBinaryConvertible_deconstructor(global::Jaltevio.System.Template.NativeHandle062* a0) { }
	internal static unsafe void TypeJaltevio_IBinarySerializable_deconstructor(global::Jaltevio.System.Template.NativeHandle022* a0) { }
	internal static unsafe void TypeJaltevio_IBinarySerializer_deconstructor(global::Jaltevio.System.Template.NativeHandle042* a0) { }
	internal static unsafe void TypeJaltevio_IBinaryStorable_deconstructor(global::Jaltevio.System.Template.NativeHandle052* a0) { }
	internal static unsafe void TypeJaltevio_IXmlSerializable_deconstructor(global::Jaltevio.System.Template.NativeHandle012* a0) { }
	internal static unsafe void TypeJaltevio_Interop_ProxyContainer_deconstructor(global::Jaltevio.System.Template.NativeHandle072* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_ActivationFunctions_HyperbolicTangent_deconstructor(global::Jaltevio.System.Template.NativeHandle092* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_ActivationFunctions_Identity_deconstructor(global::Jaltevio.System.Template.NativeHandle103* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_ActivationFunctions_Linear_deconstructor(global::Jaltevio.System.Template.NativeHandle113* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_ActivationFunctions_Sigmoid_deconstructor(global::Jaltevio.System.Template.NativeHandle123* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_ActivationFunctions_Threshold_deconstructor(global::Jaltevio.System.Template.NativeHandle133* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_BestBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle252* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_Classifier_deconstructor(global::Jaltevio.System.Template.NativeHandle153* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_ConstantBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle203* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MONNA_ClassifierIndexer_deconstructor(global::Jaltevio.System.Template.NativeHandle173* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MONNA_DeviationIndexer_deconstructor(global::Jaltevio.System.Template.NativeHandle193* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MONNA_SubsetIndexer_deconstructor(global::Jaltevio.System.Template.NativeHandle183* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MONNA_deconstructor(global::Jaltevio.System.Template.NativeHandle163* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MostCenteredBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle223* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MostDifferentBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle213* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_MostDistantBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle233* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_Classification_OptimalBiasWeightGenerator_deconstructor(global::Jaltevio.System.Template.NativeHandle243* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_CompositionFunctions_WeightedSum_deconstructor(global::Jaltevio.System.Template.NativeHandle143* a0) { }
	internal static unsafe void TypeJaltevio_NeuralNetworks_SingleValroRexworkOptimizer_deconstructor(global::Jaltevio.System.Template.NativeHandle082* a0) { }
	internal static unsafe global::Jaltevio.System.Collections.Generic.Pair<int[], int>[] acil(global::std.SizedRecord133* a0) { return default(global::Jaltevio.System.Collections.Generic.Pair<int[], int>[]); }
	internal static unsafe global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[] acin(global::std.SizedRecord131* a0) { return default(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.System.Collections.Generic.Pair<double[], int[]>, int>[]); }
	internal static unsafe void acqv(global::boost.io.detail.yr* a0) { }
	internal static unsafe void adjz(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adka(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkb(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkc(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkd(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adke(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkf(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkg(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkh(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adki(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkj(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkk(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkl(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkm(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adkn(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adko(global::Jaltevio.Interop.Template.NativeProxyState* a0) { }
	internal static unsafe void adrb(global::boost.uq* a0) { }
	internal static unsafe void adrl(global::NativeLayouts.wi* a0) { }
	internal static unsafe void adro(global::NativeLayouts.vy* a0) { }
	internal static unsafe void adse(global::NativeLayouts.aog* a0, global::NativeLayouts.aog* a1) { }
	internal static unsafe void adsh(global::NativeLayouts.aoi* a0, global::NativeLayouts.aoi* a1) { }
	internal static unsafe void adub(global::boost.filesystem.detail.recur_dir_itr_imp* a0) { }
	internal static unsafe void advc(global::NativeLayouts.we* a0, uint* a1, global::NativeLayouts._Container_base12* a2) { }
	internal static unsafe void advd(global::NativeLayouts.Opaque32Block43* a0, global::NativeLayouts.Opaque32Block43* a1) { }
	internal static unsafe void advf(global::NativeLayouts.avi* a0, global::NativeLayouts.avi* a1) { }
	internal static unsafe void advf(global::NativeLayouts.avi* a0, uint* a1, global::NativeLayouts._Container_base12* a2) { }
	internal static unsafe void adxl(global::Jaltevio.Interop.Template.TemplateBlockA* a0) { }
	internal static unsafe void adxm(global::Jaltevio.Interop.Template.TemplateBlockA* a0) { }
	internal static unsafe void adxn(global::Jaltevio.Interop.Template.TemplateBlockA* a0) { }
	internal static unsafe void adxo(global::Jaltevio.Interop.Template.TemplateBlockA* a0) { }
	internal static unsafe void aeba(global::NativeLayouts.ajr* a0) { }
	internal static unsafe void aebd(global::boost.io.detail.wb* a0) { }
	internal static unsafe void aehx(global::Jaltevio_.Images.Reconstruction.MultiFocusFromSharpnessOptions* a0, int a1, double a2, double a3, int a4) { }
	internal static unsafe void aevr(global::std.SizedRecord120* a0) { }
	internal static unsafe long* aexs(global::std.SizedRecord120* a0, ulong a1) { return (long*)null; }
	internal static unsafe ulong aext(global::std.SizedRecord120* a0) { return default(ulong); }
	internal static unsafe void aexx(global::Jaltevio_.System.Template.kd* a0) { }
	internal static unsafe void aeya(global::boost.optional_detail.yt* a0, global::boost.optional_detail.yt* a1) { }
	internal static unsafe void aeyk(global::boost.detail.sp_counted_base* a0) { }
	internal static unsafe void aeyo(global::std.locale* a0) { }
	internal static unsafe void aeyp(global::std.yw* a0, uint* a1, global::std._Container_base0* a2) { }
	internal static unsafe void aeyq(global::std.abk._Bxty* a0) { }
	internal static unsafe void aeyr(global::std.xu* a0) { }
	internal static unsafe void aeys(global::std.adn._Bxty* a0) { }
	internal static unsafe void aeyy(sbyte* a0) { }
	internal static unsafe void aezc(global::std.SizedRecord126* a0) { }
	internal static unsafe ulong aezd(global::std.SizedRecord126* a0) { return default(ulong); }
	internal static unsafe void aezp(global::boost.filesystem.directory_iterator* a0) { }
	internal static unsafe void afae(global::Jaltevio_.System.Any* a0) { }
	internal static unsafe void afaf(global::Jaltevio.System.Template.NativeDestructorB* a0) { }
	internal static unsafe void afaj(global::Jaltevio.System.Template.NativeDestructorA* a0) { }
	internal static unsafe void afax(global::Jaltevio_.System.Template.agy* a0) { }
	internal static unsafe void afay(global::boost.detail.sp_counted_base* a0) { }
	internal static unsafe void afaz(global::Jaltevio_.System.Template.agx* a0) { }
	internal static unsafe void afbb(global::Jaltevio_.System.Template.agw* a0) { }
	internal static unsafe void afbc(global::NativeLayouts._Iterator_base12* a0) { }
	internal static unsafe void afbe(sbyte* a0) { }
	internal static unsafe void afbp(global::Jaltevio_.System.Template.aah* a0) { }
	internal static unsafe void afbq(global::NativeLayouts.locale* a0) { }
	internal static unsafe void afbr(global::NativeLayouts.locale* a0) { }
	internal static unsafe void afbv(global::boost.filesystem.directory_iterator* a0) { }
	internal static unsafe void afbx(global::Jaltevio_.System.Functions.Detail.Implementation* a0) { }
	internal static unsafe long afby(ulong a0) { return default(long); }
	internal static unsafe void afbz(global::boost.filesystem.detail.dir_itr_imp* a0) { }
	internal static unsafe void afca(void* a0) { }
	internal static unsafe void afcf(global::Jaltevio.System.Template.NativeDestructorAF* a0) { }
	internal static unsafe void afch(global::Jaltevio.System.Template.NativeDestructorAG* a0) { }
	internal static unsafe void afcj(global::Jaltevio.System.Template.NativeDestructorAD* a0) { }
	internal static unsafe void afcl(global::Jaltevio.System.Template.NativeDestructorAE* a0) { }
	internal static unsafe void afcn(global::Jaltevio.System.Template.NativeDestructorAB* a0) { }
	internal static unsafe void afcp(global::Jaltevio.System.Template.NativeDestructorAC* a0) { }
	internal static unsafe void afcp(global::Jaltevio_.System.Template.NativeDestructorAC* a0) { }
	internal static unsafe void afcr(global::Jaltevio.System.Template.NativeDestructorZ* a0) { }
	internal static unsafe void afct(global::Jaltevio.System.Template.NativeDestructorAA* a0) { }
	internal static unsafe void afcu(global::Jaltevio_.System.Any* a0) { }
	internal static unsafe void afcv(global::Jaltevio.System.Template.NativeDestructorX* a0) { }
	internal static unsafe void afcx(global::Jaltevio.System.Template.NativeDestructorY* a0) { }
	internal static unsafe void afcz(global::Jaltevio.System.Template.NativeDestructorV* a0) { }
	internal static unsafe void afdb(global::Jaltevio.System.Template.NativeDestructorW* a0) { }
	internal static unsafe void afdd(global::Jaltevio.System.Template.NativeDestructorT* a0) { }
	internal static unsafe void afdf(global::Jaltevio.System.Template.NativeDestructorU* a0) { }
	internal static unsafe void afdh(global::Jaltevio.System.Template.NativeDestructorS* a0) { }
	internal static unsafe void afdj(global::Jaltevio.System.Template.NativeDestructorR* a0) { }
	internal static unsafe void afdm(global::Jaltevio_.System.Template.aap* a0) { }
	internal static unsafe void afdn(global::Jaltevio.System.Template.NativeDestructorQ* a0) { }
	internal static unsafe void afdo(global::Jaltevio_.System.Template.aao* a0) { }
	internal static unsafe void afdq(global::Jaltevio_.System.Template.aan* a0) { }
	internal static unsafe global::std.SizedRecord120* afdy(global::std.TimingRecord* a0, ulong a1) { return (global::std.SizedRecord120*)null; }
	internal static unsafe ulong afdz(global::std.TimingRecord* a0) { return default(ulong); }
	internal static unsafe global::std.xu* afeb(global::std.SizedRecord127* a0, ulong a1) { return (global::std.xu*)null; }
	internal static unsafe void afee(global::Jaltevio_.System.Template.abb* a0) { }
	internal static unsafe bool afef(global::std.SizedRecord121* a0, ulong a1) { return default(bool); }
	internal static unsafe void afem(global::NativeLayouts.tp* a0) { }
	internal static unsafe void afeo(global::boost.optional_detail.yt* a0, global::boost.optional_detail.yt* a1) { }
	internal static unsafe void afep(global::std.za* a0, uint* a1, global::std._Container_base0* a2) { }
	internal static unsafe void afeq(global::Jaltevio_.System.Functions.Detail.Implementation* a0) { }
	internal static unsafe ulong afeq(global::std.SizedRecord127* a0) { return default(ulong); }
	internal static unsafe void afer(global::Jaltevio_.System.Detail.AnyHolderBase* a0) { }
	internal static unsafe void afer(global::boost.optional_detail.vf* a0, global::boost.optional_detail.vf* a1) { }
	internal static unsafe sbyte* afes(ulong a0) { return (sbyte*)null; }
	internal static unsafe void afet(global::boost.filesystem.detail.dir_itr_imp* a0) { }
	internal static unsafe void afeu(global::boost.filesystem.detail.dir_itr_imp* a0) { }
	internal static unsafe char* afff(global::std.xu* a0) { return (char*)a0; }
	internal static unsafe bool affg(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(bool); }
	internal static unsafe void affh(double a0) { }
	internal static unsafe bool affh(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(bool); }
	internal static unsafe double affi() { return default(double); }
	internal static unsafe double affi(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(double); }
	internal static unsafe void affj(bool a0) { }
	internal static unsafe bool affj(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(bool); }
	internal static unsafe bool affk() { return default(bool); }
	internal static unsafe double affk(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(double); }
	internal static unsafe void affl(bool a0) { }
	internal static unsafe bool affl(global::Jaltevio_.Images.Matching.BBFAffineMatchingOptions* a0) { return default(bool); }
	internal static unsafe bool affm() { return default(bool); }
	internal static unsafe void affn(bool a0) { }
	internal static unsafe bool affo() { return default(bool); }
	internal static unsafe int affq(global::Jaltevio_.Drawing.Template.IntBlock8* a0) { return default(int); }
	internal static unsafe int affr(global::Jaltevio_.Drawing.Template.IntBlock8* a0) { return default(int); }
	internal static unsafe void affs(global::Jaltevio.System.Template.NativeDestructorL* a0) { }
	internal static unsafe void affs(global::Jaltevio_.Drawing.Template.IntBlock8* a0, int a1, int a2) { }
	internal static unsafe void affu(global::Jaltevio.System.Template.NativeDestructorC* a0) { }
	internal static unsafe void affx(global::Jaltevio.System.Template.NativeDestructorG* a0) { }
	internal static unsafe void affz(global::Jaltevio.System.Template.NativeDestructorH* a0) { }
	internal static unsafe ulong afgb(global::std.SizedRecord121* a0) { return default(ulong); }
	internal static unsafe global::std.HandleWrapper* afha(global::std.BufferDescriptor* a0, uint a1) { return (global::std.HandleWrapper*)null; }
	internal static unsafe uint afhb(global::std.BufferDescriptor* a0) { return default(uint); }
	internal static unsafe void afhi(global::std.HandleWrapper* a0) { }
	internal static unsafe ulong afhj(global::std.HandleWrapper* a0) { return default(ulong); }
	internal static unsafe global::std.SizedRecord126* afhk(global::std.HandleWrapper* a0, ulong a1) { return (global::std.SizedRecord126*)null; }
	internal static unsafe void afib(global::Jaltevio_.System.Template.bfd* a0) { }
	internal static unsafe global::Jaltevio_.Drawing.Template.IntBlock8* afid(global::NativeLayouts.bco* a0, ulong a1) { return (global::Jaltevio_.Drawing.Template.IntBlock8*)null; }
	internal static unsafe ulong afie(global::NativeLayouts.bco* a0) { return default(ulong); }
	internal static unsafe void afih(global::Jaltevio_.Windows.InputEvent* a0) { }
	internal static unsafe void afil(bool a0) { }
	internal static unsafe bool afim() { return default(bool); }
	internal static unsafe void afin(global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnumTag a0) { }
	internal static unsafe global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnumTag afio() { return default(global::Jaltevio.Math.Classification.BinaryClassifierCombinationMethodEnumTag); }
	internal static unsafe void afjd(global::Jaltevio_.System.Template.bgh* a0) { }
	internal static unsafe void afjf(bool a0) { }
	internal static unsafe bool afjg() { return default(bool); }
	internal static unsafe void afjj(bool a0) { }
	internal static unsafe bool afjk() { return default(bool); }
	internal static unsafe void afjl(bool a0) { }
	internal static unsafe bool afjm() { return default(bool); }
	internal static unsafe void afjn(double a0) { }
	internal static unsafe double afjo() { return default(double); }
	internal static unsafe void afjp(bool a0) { }
	internal static unsafe bool afjq() { return default(bool); }
	internal static unsafe void afoj(global::Jaltevio_.System.Template.blt* a0) { }
	internal static unsafe void afok(global::Jaltevio.System.Template.NativeHandle24* a0) { }
	internal static unsafe void afom(global::Jaltevio.System.Template.NativeHandle22* a0) { }
	internal static unsafe void afoo(global::Jaltevio.System.Template.NativeHandle23* a0) { }
	internal static unsafe void afow(global::Jaltevio.System.Template.NativeHandle21* a0) { }
	internal static unsafe void afoy(global::Jaltevio.System.Template.NativeHandle19* a0) { }
	internal static unsafe void afpa(global::Jaltevio.System.Template.NativeHandle17* a0) { }
	internal static unsafe void afpc(global::Jaltevio.System.Template.NativeHandle15* a0) { }
	internal static unsafe void afpe(global::Jaltevio.System.Template.NativeHandle13* a0) { }
	internal static unsafe void afpg(global::Jaltevio.System.Template.NativeHandle11* a0) { }
	internal static unsafe void afpi(global::Jaltevio.System.Template.NativeHandle20* a0) { }
	internal static unsafe void afpk(global::Jaltevio.System.Template.NativeHandle18* a0) { }
	internal static unsafe void afpm(global::Jaltevio.System.Template.NativeHandle16* a0) { }
	internal static unsafe void afpo(global::Jaltevio.System.Template.NativeHandle14* a0) { }
	internal static unsafe void afps(global::Jaltevio.System.Template.NativeHandle12* a0) { }
	internal static unsafe void afpv(global::Jaltevio_.System.Template.blm* a0) { }
	internal static unsafe void afqb(global::Jaltevio.System.Template.NativeHandle09* a0) { }
	internal static unsafe void afqd(global::Jaltevio.System.Template.NativeHandle07* a0) { }
	internal static unsafe void afqf(global::Jaltevio.System.Template.NativeHandle05* a0) { }
	internal static unsafe void afqh(global::Jaltevio.System.Template.NativeHandle03* a0) { }
	internal static unsafe void afqj(global::Jaltevio.System.Template.NativeHandle04* a0) { }
	internal static unsafe void afql(global::Jaltevio.System.Template.NativeHandle01* a0) { }
	internal static unsafe void afqn(global::Jaltevio.System.Template.NativeHandle10* a0) { }
	internal static unsafe void afqp(global::Jaltevio.System.Template.NativeHandle08* a0) { }
	internal static unsafe void afqr(global::Jaltevio.System.Template.NativeHandle06* a0) { }
	internal static unsafe void afqt(global::Jaltevio.System.Template.NativeHandle02* a0) { }
	internal static unsafe void afrm(global::Jaltevio.System.Template.NativeThunk302* a0) { }
	internal static unsafe void afro(global::Jaltevio.System.Template.NativeThunk312* a0) { }
	internal static unsafe void afrq(global::Jaltevio.System.Template.NativeThunk282* a0) { }
	internal static unsafe void afrs(global::Jaltevio.System.Template.NativeThunk292* a0) { }
	internal static unsafe void afru(global::Jaltevio.System.Template.NativeThunk262* a0) { }
	internal static unsafe void afrw(global::Jaltevio.System.Template.NativeThunk272* a0) { }
	internal static unsafe void afry(global::Jaltevio.System.Template.NativeThunk242* a0) { }
	internal static unsafe void afsa(global::Jaltevio.System.Template.NativeThunk252* a0) { }
	internal static unsafe void afsc(global::Jaltevio.System.Template.NativeThunk222* a0) { }
	internal static unsafe void afse(global::Jaltevio.System.Template.NativeThunk232* a0) { }
	internal static unsafe void afsg(global::Jaltevio.System.Template.NativeThunk202* a0) { }
	internal static unsafe void afsi(global::Jaltevio.System.Template.NativeThunk182* a0) { }
	internal static unsafe void afsk(global::Jaltevio.System.Template.NativeThunk192* a0) { }
	internal static unsafe void afsm(global::Jaltevio.System.Template.NativeThunk162* a0) { }
	internal static unsafe void afso(global::Jaltevio.System.Template.NativeThunk172* a0) { }
	internal static unsafe void afsq(global::Jaltevio.System.Template.NativeThunk142* a0) { }
	internal static unsafe void afss(global::Jaltevio.System.Template.NativeThunk152* a0) { }
	internal static unsafe void afsu(global::Jaltevio.System.Template.NativeThunk122* a0) { }
	internal static unsafe void afsw(global::Jaltevio.System.Template.NativeThunk132* a0) { }
	internal static unsafe void afsy(global::Jaltevio.System.Template.NativeThunk102* a0) { }
	internal static unsafe void afta(global::Jaltevio.System.Template.NativeThunk112* a0) { }
	internal static unsafe void aftc(global::Jaltevio.System.Template.NativeThunk082* a0) { }
	internal static unsafe void afte(global::Jaltevio.System.Template.NativeThunk092* a0) { }
	internal static unsafe void aftg(global::Jaltevio.System.Template.NativeThunk062* a0) { }
	internal static unsafe void afti(global::Jaltevio.System.Template.NativeThunk072* a0) { }
	internal static unsafe void aftk(global::Jaltevio.System.Template.NativeThunk042* a0) { }
	internal static unsafe void aftm(global::Jaltevio.System.Template.NativeThunk052* a0) { }
	internal static unsafe void afto(global::Jaltevio.System.Template.NativeThunk022* a0) { }
	internal static unsafe void aftq(global::Jaltevio.System.Template.NativeThunk032* a0) { }
	internal static unsafe void aftu(global::Jaltevio.System.Template.NativeThunk012* a0) { }
	internal static unsafe void afuq(global::Jaltevio.System.Template.NativeThunk212* a0) { }
	internal static unsafe void afvv(global::Jaltevio_.System.Template.btn* a0) { }
	internal static unsafe void afvw(global::Jaltevio_.System.Template.btm* a0) { }
	internal static unsafe void afvx(global::Jaltevio_.System.Template.Ledger* a0) { }
	internal static unsafe void afwe(global::Jaltevio_.System.Template.NativeHandle43* a0) { }
	internal static unsafe void afwl(global::boost.optional_detail.vf* a0, global::boost.optional_detail.vf* a1) { }
	internal static unsafe void afwn(global::NativeLayouts.abh* a0) { }
	internal static unsafe void afwp(global::Jaltevio_.System.LIString* a0) { }
	internal static unsafe sbyte* afwz(global::NativeLayouts.tp* a0) { return (sbyte*)a0; }
	internal static unsafe ulong afxa(global::NativeLayouts.abh* a0) { return default(ulong); }
	internal static unsafe double* afxb(global::NativeLayouts.abh* a0, ulong a1) { return (double*)null; }
	internal static unsafe void afxx(global::Jaltevio_.System.Detail.AnyHolderBase* a0) { }
	internal static unsafe void afzk(global::Jaltevio_.System.Template.bwl* a0) { }
	internal static unsafe void afzl(global::Jaltevio_.System.Template.bwk* a0) { }
	internal static unsafe void afzq(global::Jaltevio_.System.Template.abm* a0) { }
	internal static unsafe void agax(global::Jaltevio_.Windows.InputEvent* a0) { }
	internal static unsafe void agay(global::Jaltevio_.System.Template.cao* a0) { }
	internal static unsafe void agbk(global::Jaltevio.System.Template.NativeDestructorI* a0) { }
	internal static unsafe void agbm(global::Jaltevio.System.Template.NativeDestructorJ* a0) { }
	internal static unsafe void agbp(global::Jaltevio.System.Template.NativeDestructorF* a0) { }
	internal static unsafe void agbq(global::Jaltevio_.System.Template.byj* a0) { }
	internal static unsafe void agbr(global::Jaltevio.System.Template.NativeDestructorK* a0) { }
	internal static unsafe void agbr(global::Jaltevio_.System.Template.byi* a0) { }
	internal static unsafe void agbt(global::Jaltevio_.Drawing.Color* a0, uint a1) { }
	internal static unsafe void agbv(global::Jaltevio.System.Template.NativeDestructorD* a0) { }
	internal static unsafe void agck(global::Jaltevio_.System.Template.bzf* a0) { }
	internal static unsafe void agcl(global::Jaltevio_.System.Template.bze* a0) { }
	internal static unsafe bool agcx(global::Jaltevio_.Images.Matching.DAMatchingOptions* a0) { return default(bool); }
	internal static unsafe double agcy(global::Jaltevio_.Images.Matching.DAMatchingOptions* a0) { return default(double); }
	internal static unsafe double agcz(global::Jaltevio_.Images.Matching.DAMatchingOptions* a0) { return default(double); }
	internal static unsafe int agda(global::Jaltevio_.Images.Matching.DAMatchingOptions* a0) { return default(int); }
	internal static unsafe int agdb(global::Jaltevio_.Images.Matching.DAMatchingOptions* a0) { return default(int); }
	internal static unsafe void agdd(double a0) { }
	internal static unsafe double agde() { return default(double); }
	internal static unsafe void agdf(bool a0) { }
	internal static unsafe bool agdg() { return default(bool); }
	internal static unsafe void agdh(int a0) { }
	internal static unsafe int agdi() { return default(int); }
	internal static unsafe double agdi(global::Jaltevio_.Images.Matching.DAMatchingResults* a0) { return default(double); }
	internal static unsafe int agdj(global::Jaltevio_.Images.Matching.DAMatchingResults* a0) { return default(int); }
	internal static unsafe void agdv(global::Jaltevio.System.Template.NativeBlockThree* a0) { }
	internal static unsafe bool agdv(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(bool); }
	internal static unsafe bool agdw(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(bool); }
	internal static unsafe void agdx(global::Jaltevio.System.Template.NativeBlockOne* a0) { }
	internal static unsafe bool agdx(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(bool); }
	internal static unsafe double agdy(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(double); }
	internal static unsafe void agdz(global::Jaltevio.System.Template.NativeBlockTwo* a0) { }
	internal static unsafe double agdz(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(double); }
	internal static unsafe bool agea(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(bool); }
	internal static unsafe bool ageb(global::Jaltevio_.Images.Matching.OpticalFlowMatchingOptions* a0) { return default(bool); }
	internal static unsafe void agew(global::Jaltevio.System.Template.NativeDestructorO* a0) { }
	internal static unsafe void agfc(uint a0) { }
	internal static unsafe int agfd() { return default(int); }
	internal static unsafe void agfe(double a0) { }
	internal static unsafe double agff() { return default(double); }
	internal static unsafe void agfg(double a0) { }
	internal static unsafe double agfh() { return default(double); }
	internal static unsafe void agig(global::Jaltevio.System.Template.NativeHandleE* a0) { }
	internal static unsafe void agii(global::Jaltevio.System.Template.NativeHandleC* a0) { }
	internal static unsafe void agik(global::Jaltevio.System.Template.NativeHandleD* a0) { }
	internal static unsafe void agim(global::Jaltevio.System.Template.NativeHandleA* a0) { }
	internal static unsafe void agio(global::Jaltevio.System.Template.NativeHandleB* a0) { }
	internal static unsafe void aglb(global::Jaltevio.System.Template.NativeDestructorP* a0) { }
	internal static unsafe void agld(global::Jaltevio.System.Template.NativeDestructorE* a0) { }
	internal static unsafe void aglf(global::Jaltevio.System.Template.NativeDestructorM* a0) { }
	internal static unsafe void aglh(global::Jaltevio.System.Template.NativeDestructorN* a0) { }
	internal static unsafe void agne(global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag a0) { }
	internal static unsafe global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag agnf() { return default(global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag); }
	internal static unsafe void agng(bool a0) { }
	internal static unsafe bool agnh() { return default(bool); }
	internal static unsafe void agni(double a0) { }
	internal static unsafe double agnj() { return default(double); }
	internal static unsafe void agno(bool a0) { }
	internal static unsafe bool agnp() { return default(bool); }
	internal static unsafe void algh(global::boost.optional_detail.yt* a0, global::boost.optional_detail.yt* a1) { }
	internal static unsafe double* algk(global::std.SizedRecord126* a0, ulong a1) { return (double*)null; }
	internal static unsafe void ands(global::NativeLayouts.aog* a0, global::NativeLayouts.aog* a1) { }
	internal static unsafe void andx(global::NativeLayouts.Opaque32Block43* a0, global::NativeLayouts.Opaque32Block43* a1) { }
	internal static unsafe void andy(global::NativeLayouts.avi* a0, global::NativeLayouts.avi* a1) { }
	internal static unsafe void anei(global::boost.optional_detail.vf* a0, global::boost.optional_detail.vf* a1) { }
	internal static unsafe void oao(global::Jaltevio.Interop.Template.BesselJProxy* a0) { }
	internal static unsafe void oap(global::Jaltevio.Interop.Template.BesselJProxy* a0) { }
	internal static unsafe void oaq(global::Jaltevio.Interop.Template.BesselJProxy* a0) { }
	internal static unsafe void oar(global::Jaltevio.Interop.Template.BesselJProxy* a0) { }
	internal static unsafe void ocj(global::Jaltevio.Interop.Template.BesselKProxy* a0) { }
	internal static unsafe void ock(global::Jaltevio.Interop.Template.BesselKProxy* a0) { }
	internal static unsafe void ocl(global::Jaltevio.Interop.Template.BesselKProxy* a0) { }
	internal static unsafe void ocm(global::Jaltevio.Interop.Template.BesselKProxy* a0) { }
	internal static unsafe void okq(global::Jaltevio.Interop.Template.VariogramNativeProxy* a0) { }
	internal static unsafe void okr(global::Jaltevio.Interop.Template.VariogramNativeProxy* a0) { }
	internal static unsafe void oks(global::Jaltevio.Interop.Template.VariogramNativeProxy* a0) { }
	internal static unsafe void okt(global::Jaltevio.Interop.Template.VariogramNativeProxy* a0) { }
	internal static unsafe void omh(global::Jaltevio.Interop.Template.ModelNativeProxy* a0) { }
	internal static unsafe void omi(global::Jaltevio.Interop.Template.ModelNativeProxy* a0) { }
	internal static unsafe void omj(global::Jaltevio.Interop.Template.ModelNativeProxy* a0) { }
	internal static unsafe void omk(global::Jaltevio.Interop.Template.ModelNativeProxy* a0) { }
	internal static unsafe void pai(global::Jaltevio.System.Template.CppBlockV* a0) { }
	internal static unsafe void pak(global::Jaltevio.System.Template.CppBlockW* a0) { }
	internal static unsafe void pam(global::Jaltevio.System.Template.CppBlockU* a0) { }
	internal static unsafe void pao(global::Jaltevio.System.Template.CppBlockP* a0) { }
	internal static unsafe void paq(global::Jaltevio.System.Template.CppBlockT* a0) { }
	internal static unsafe void pas(global::Jaltevio.System.Template.CppBlockS* a0) { }
	private static readonly global::System.Collections.Generic.Dictionary<IntPtr, object> s_anyValues = new global::System.Collections.Generic.Dictionary<IntPtr, object>();
	internal static unsafe global::Jaltevio.System.Any* MultiFocusFromSharpnessOptionsFactory(global::Jaltevio.System.Any* a0, object a1) { s_anyValues[(IntPtr)a0] = a1; return a0; }
	internal static unsafe object MultiFocusFromSharpnessOptionsFactoryAny(global::Jaltevio.System.Any* a0) { object value; s_anyValues.TryGetValue((IntPtr)a0, out value); return value; }
}
