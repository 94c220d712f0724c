/*
 * Shared enumerations and event types for images: padding and reformat choices, image categories,
 * the contract by which a source announces images, and a table of metadata tags. A source raises
 * BeforeImageAvailable before its contents change and ImageAvailable once it is ready for use.
 * Both events go through ImageAvailableEventHandler, with an argument object that carries the
 * image. The enums are 16-bit except the tag table, which is 32-bit and packs a 16-bit group above
 * a 16-bit element in each value.
 */
using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Images
{

	/// <summary>
	/// Pad data enumeration.
	/// </summary>
	public enum PaddingTypeEnum : ushort
	{
		/// <summary>
		/// Values are explicit, 0 to 5, so reordering members does not change stored numbers,
		/// unlike the implicit ReformatOptionsEnum below. ptNone, being zero, is what
		/// default(PaddingTypeEnum) and an unset field hold.
		/// </summary>
		ptNone = 0,
		ptConstant = 1,
		ptTypeMinimum = 2,
		ptTypeMaximum = 3,
		ptNearest = 4,
		ptMirror = 5
	}

	/// <summary>
	/// Image options enumeration.
	/// </summary>
	public enum ReformatOptionsEnum : ushort
	{
		/// <summary>
		/// Values are implicit (0 to 4). Inserting a member shifts every later value and changes
		/// the meaning of stored ones.
		/// </summary>
		roNone,
		/// <summary>
		/// By position, roClearContent is 1, roPreserveContent 2 and roScaleContent 3.
		/// </summary>
		roClearContent,
		roPreserveContent,
		roScaleContent,
		/// <summary>The content is kept and the new locations take the padding.</summary>
		InitializeNew
	}

  /// <summary>
  /// Format enumeration.
  /// </summary>
  public enum PredefinedImageCategoryEnum : ushort
  {
    /// <summary>
    /// Numbering starts at 1, so default(PredefinedImageCategoryEnum), the value of an unset field,
    /// is 0 and matches none of these categories; a switch over the named members reaches its
    /// default branch for it.
    /// </summary>
    picBinary = 1,
    picGrey = 2,
    picLabel = 3,
    picColor = 4,
    picEdge = 5,
    /// <summary>
    /// Two images that can be regarded as a complex image.
    /// </summary>
    /// <remarks>
    /// Normally this means (1) real and imaginary part, but it, can also mean (2) modulus and phase.
    /// </remarks>
    picComplex = 6,
    /// <summary>
    /// picFrequency, 7, is the highest value; a cast from any number outside 1 to 7 still compiles
    /// and yields an unnamed value.
    /// </summary>
    picFrequency = 7
  }

  /// <summary>
  /// Argument object for ImageAvailableEventHandler. Image has a setter as well as a getter, so the
  /// object can be filled after construction, or its image swapped by whoever holds it.
  /// </summary>
  public interface IImageAvailableEventArgs
  {
    /// <summary>
    /// Gets or sets the Image.
    /// </summary>
    IImage Image
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Delegate for the ImageAvailable event.
  /// </summary>
  public delegate void ImageAvailableEventHandler(object sender, IImageAvailableEventArgs e);

  /// <summary>
  /// An interface for images.
  /// </summary>
  public interface IImageSource
  {
    /// <summary>
    /// Gets a boolean indicating whether image accessed through the source will be stream-type.
    /// </summary>
    bool IsStream
    {
      // The bool crosses interop as one byte (UnmanagedType.U1) rather than with the default bool
      // marshalling.
      [return: MarshalAs(UnmanagedType.U1)]
      get;
    }
    /// <summary>
    /// Occurs after the IImageSource is ready for subsequent use.
    /// </summary>
    event ImageAvailableEventHandler ImageAvailable;
    /// <summary>
    /// Occurs before updating of the IImageSource contents.
    /// </summary>
    event ImageAvailableEventHandler BeforeImageAvailable;
  }

  /// <summary>
  /// Each value packs a tag as group times 65536 plus element, matching the hex in its trailing
  /// comment. For example, ttSpecificCharacterSet is 0x0008 * 65536 + 0x0005 = 524288 + 5 = 524293.
  /// The uint base holds the full 32-bit pair.
  /// </summary>
  public enum TagEnum : uint
  {
    ttSpecificCharacterSet = 524293U, // 00080005
    ttLanguageCodeSequence = 524294U, // 00080006
    ttImageType = 524296U, // 00080008
    ttInstanceCreationDate = 524306U, // 00080012
    ttInstanceCreationTime = 524307U, // 00080013
    ttInstanceCreatorUID = 524308U, // 00080014
    ttSOPClassUID = 524310U, // 00080016
    ttSOPInstanceUID = 524312U, // 00080018
    ttStudyDate = 524320U, // 00080020
    ttSeriesDate = 524321U, // 00080021
    ttAcquisitionDate = 524322U, // 00080022
    ttContentDate = 524323U, // 00080023
    ttAcquisitionDateTime = 524330U, // 0008002A
    ttStudyTime = 524336U, // 00080030
    ttSeriesTime = 524337U, // 00080031
    ttAcquisitionTime = 524338U, // 00080032
    ttContentTime = 524339U, // 00080033
    ttAccesionNumber = 524368U, // 00080050
    ttModality = 524384U, // 00080060
    ttConversionType = 524388U, // 00080064
    ttManufacturer = 524400U, // 00080070
    ttInstitutionName = 524416U, // 00080080
    ttReferringPhysicianName = 524432U, // 00080090
    ttInstitutionalDepartmentName = 528448U, // 00081040
    ttOperatorsName = 528496U, // 00081070
    ttContextUID = 524567U, // 00080117
    ttTimezoneOffsetFromUTC = 524801U, // 00080201
    ttEquipmentModality = 524833U, // 00080221
    ttStationName = 528400U, // 00081010
    ttStudyDescription = 528432U, // 00081030
    ttSeriesDescription = 528446U, // 0008103E
    ttManufacturerModelName = 528528U, // 00081090
    ttPixelPresentation = 561669U, // 00089205
    ttVolumetricProperties = 561670U, // 00089206
    /// <summary>
    /// Group 0x0010 starts here: 0x00100010 = 16 * 65536 + 16 = 1048592.
    /// </summary>
    ttPatientName = 1048592U, // 00100010
    ttPatientID = 1048608U, // 00100020
    ttPatientBirthDate = 1048624U, // 00100030
    ttPatientSex = 1048640U, // 00100040
    ttPatientBirthName = 1052677U, // 00101005
    ttPatientAge = 1052688U, // 00101010
    ttEthnicGroup = 1057120U, // 00102160
    ttAcquisitionCompressionType = 1327154U, // 00144032
    ttAcquisitionSampleSize = 1327155U, // 00144033
    ttLightSource = 1441832U, // 00160028
    ttSoftwareVersions = 1576992U, // 00181020
    ttSpatialResolution = 1577040U, // 00181050
    ttPatientPosition = 1593600U, // 00185100
    ttStudyInstanceUID = 2097165U, // 0020000D
    ttSeriesInstanceUID = 2097166U, // 0020000E
    ttStudyID = 2097168U, // 00200010
    ttSeriesNumber = 2097169U, // 00200011
    ttAcquisitionNumber = 2097170U, // 00200012
    ttInstanceNumber = 2097171U, // 00200013
    ttItemNumber = 2097177U, // 00200019
    ttPatientOrientation = 2097184U, // 00200020
    ttImagePositionPatient = 2097202U, // 00200032
    ttImageOrientationPatient = 2097207U, // 00200037
    ttFrameOfReferenceInstanceUID = 2097234U, // 00200052
    ttLaterality = 2097248U, // 00200060
    ttImageLaterality = 2097250U, // 00200062
    ttSliceLocation = 2101313U, // 00201041
    /// <summary>
    /// This group 0x0018 member sits among group 0x0020 members. Declaration order does not follow
    /// value order, here or at ttRescaleIntercept, ttDeviceSerialNumber and the referenced-instance
    /// tags, so code should not rely on it.
    /// </summary>
    ttSliceThickness = 1572944U, // 00180050
    ttPixelValueMappingExplanation = 2233428U, // 00221454
    ttPatientEyeMovementCommanded = 2228229U, // 00220005
    ttEmmetropicMagnification = 2228234U, // 0022000A
    ttIntraOcularPressure = 2228235U, // 0022000B
    ttHorizontalFieldOfView = 2228236U, // 0022000C
    ttPupilDilated = 2228237U, // 0022000D
    ttDegreeOfDilation = 2228238U, // 0022000E
    ttDepthSpatialResolution = 2228277U, // 00220035
    ttMaximumDepthDistortion = 2228278U, // 00220036
    ttAlongScanSpatialResolution = 2228279U, // 00220037
    ttMaximumAlongScanDistortion = 2228280U, // 00220038
    ttAcrossScanSpatialResolution = 2228296U, // 00220048
    ttMaximumAcrossScanDistortion = 2228297U, // 00220049
    ttIlluminationWaveLength = 2228309U, // 00220055
    ttIlluminationPower = 2228310U, // 00220056
    ttIlluminationBandwidth = 2228311U, // 00220057
    ttSamplesPerPixel = 2621442U, // 00280002
    ttSamplesPerPixelUsed = 2621443U, // 00280003
    ttPhotometricInterpretation = 2621444U, // 00280004
    ttPlanarConfiguration = 2621446U, // 00280006
    ttNumberOfFrames = 2621448U, // 00280008
    ttRows = 2621456U, // 00280010
    ttColumns = 2621457U, // 00280011
    ttPixelSpacing = 2621488U, // 00280030
    ttBitsAllocated = 2621696U, // 00280100
    ttBitsStored = 2621697U, // 00280101
    ttHighBit = 2621698U, // 00280102
    ttPixelRepresentation = 2621699U, // 00280103
    /// <summary>
    /// 0x00281053, one above ttRescaleSlope on the next line, which is 0x00281052.
    /// </summary>
    ttRescaleIntercept = 2625619U, // 00281053
    ttRescaleSlope = 2625618U, // 00281052
    ttColorSpace = 2629634U, // 00282002
    ttLossyImageCompression = 2629904U, // 00282110
    ttLossyImageCompressionRatio = 2629906U, // 00282112
    ttLossyImageCompressionMethod = 2629908U, // 00282114
    /// <summary>
    /// Group 0x0062: 0x00620001 = 98 * 65536 + 1 = 6422528 + 1 = 6422529.
    /// </summary>
    ttSegmentationType = 6422529U, // 00620001
    ttSegmentSequence = 6422530U, // 00620002
    ttSegmentedPropertyCategoryCodeSequence = 6422531U, // 00620003
    ttSegmentNumber = 6422532U, // 00620004
    ttSegmentLabel = 6422533U, // 00620005
    ttSegmentDescription = 6422534U, // 00620006
    ttSegmentationAlgorithmIdentificationSequence = 6422535U, // 00620007
    ttSegmentAlgorithmType = 6422536U, // 00620008
    ttSegmentAlgorithmName = 6422537U, // 00620009
    ttSegmentIdentificationSequence = 6422538U, // 0062000A
    ttReferencedSegmentNumber = 6422539U, // 0062000B
    ttSegmentedPropertyTypeCodeSequence = 6422543U, // 0062000F
    ttSegmentationFractionalType = 6422544U, // 00620010
    ttSegmentedPropertyTypeModifierCodeSequence = 6422545U, // 00620011
    ttUsedSegmentsSequence = 6422546U, // 00620012
    ttSegmentsOverlap = 6422547U, // 00620013
    /// <summary>
    /// Group 0x6000 gives the largest values: 0x60000010 = 0x6000 * 65536 + 0x10 = 1610612736 + 16
    /// = 1610612752.
    /// </summary>
    ttOverlayRows = 1610612752U, // 60000010
    ttOverlayColumns = 1610612753U, // 60000011
    ttNumberOfFramesInOverlay = 1610612757U, // 60000015
    ttOverlayDescription = 1610612770U, // 60000022
    ttOverlayType = 1610612800U, // 60000040
    ttOverlaySubtype = 1610612805U, // 60000045
    ttOverlayOrigin = 1610612816U, // 60000050
    ttImageFrameOrigin = 1610612817U, // 60000051
    ttOverlayBitsAllocated = 1610612992U, // 60000100
    ttOverlayBitPosition = 1610612994U, // 60000102
    ttOverlayActivationLayer = 1610616833U, // 60001001
    ttROIArea = 1610617601U, // 60001301
    ttROIMean = 1610617602U, // 60001302
    ttROIStandardDeviation = 1610617603U, // 60001303
    ttOverlayLabel = 1610618112U, // 60001500
    ttOverlayData = 1610625024U, // 60003000
    ttDeviceSerialNumber = 1576960U, // 00181000
    /// <summary>
    /// 0x00700080 = 112 * 65536 + 128 = 7340032 + 128 = 7340160.
    /// </summary>
    ttContentLabel = 7340160U, // 00700080
    ttContentDescription = 7340161U, // 00700081
    ttContentCreatorName = 7340164U, // 00700084
    ttReferencedFrameNumber = 528736U, // 00081160
    ttSpacingBetweenSlices = 1573000U, // 00180088
    ttReferencedSOPClassUID = 528720U, // 00081150
    ttReferencedSOPInstanceUID = 528725U, // 00081155
    ttReferencedCoordinates = 2228274U, // 00220032
    /// <summary>
    /// Group 0x0073 is odd, which in DICOM marks a private group. These two members also drop the
    /// tt prefix.
    /// </summary>
    PrivateCreatorTagOne = 7540997U, // 00731105
    PrivateCreatorTagTwo = 7541008U, // 00731110
    /// <summary>
    /// A new member needs a value not yet used. A duplicate still compiles, but then two names
    /// share one value and Enum.ToString may return either.
    /// </summary>
    ttSourceImageSequence = 532754U, // 00082112
  }

}
