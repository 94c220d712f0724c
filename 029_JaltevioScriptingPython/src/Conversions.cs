/*
 * Moves data between this program's images and object-set attributes on one side and NumPy arrays
 * on the other, running inside an embedded Python through Python.Runtime. Image export takes a
 * read-only bitmap view in a requested color space and layout, then copies its bytes straight into
 * the memory of a freshly allocated NumPy array. Image import builds an Image around the memory
 * address of an existing array. Attribute export and import move one value per object between 1-D
 * arrays and attributes. The i-th array element always pairs with the i-th object key. Each public
 * method acquires the GIL before touching Python objects, and the private helpers map NumPy dtype
 * names to this program's numeric types and CLR types.
 */
using System;
using System.Linq;
using Python.Runtime;
using Jaltevio.Images;
using Jaltevio.Images.Color;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.Geometry;
using Jaltevio.Scripting;
using Jaltevio.ObjectSets;
using Exception = System.Exception;
using Globals = Jaltevio.Images.Color.Globals;

namespace Jaltevio.Scripting.Python
{
    public partial class Conversions
    {
        /// <summary>
        /// Returns the argument unchanged, typed as dynamic, so a script can pass a value on
        /// without any conversion.
        /// </summary>
        public static dynamic Cast(dynamic obj)
        {
            return obj;
        }
        /// <summary>
        /// Returns null instead of throwing when the object is not a T, because it uses the as
        /// operator.
        /// </summary>
        public static T Cast<T>(dynamic obj) where T:class
        {
            return obj as T;
        }
        /// <summary>
        /// An instance method, unlike the other members, so it is reached through a Conversions
        /// object rather than the type.
        /// </summary>
        public bool Is<T>(dynamic obj)
        {
            return obj is T;
        }

        /// <summary>
        /// Produces a C-ordered (height, width, channels) array; for a 640x480 three-channel image
        /// the shape is (480, 640, 3), and an image without a B axis gets (480, 640, 1).
        /// </summary>
        public static dynamic to_numpy_array(Image image, string color_space = "RGB")
        {
            using (Py.GIL())
            {
                // The numpy module object supplies both empty() and the dtype objects used below.
                dynamic np = Py.Import("numpy");                

                long width = (int)image.Size.X.Value;
                long height = (int)image.Size.Y.Value;
                // An image with no band axis counts as a single channel, so the array always has
                // three dimensions.
                long channels = image.Size.B.HasValue ? (int)image.Size.B.Value : 1;

                long size = width * height * channels;

                // force requested color space and C-ordered layout
                IFormat format = (image.Format as global::System.ICloneable).Clone() as IFormat;
                // Only images with a band axis get a new format, so a single-channel image keeps
                // its own storage order and only gains the alignment and color space set below.
                if (image.Size.B.HasValue)
                {
                    // Channel-first storage order keeps each pixel's channels next to each other,
                    // matching a C-ordered (height, width, channels) array.
                    IFormat interleaved = format is IColorFormat
                        ? (IFormat)new UniformColorFormat(new StorageOrder("BXY"))
                        : (IFormat)new UniformFormat(new StorageOrder("BXY"));
                    // The numeric type is carried over so that the dtype picked from
                    // format.NumericType matches the bytes the bitmap access will produce.
                    interleaved.NumericType = format.NumericType;
                    format = interleaved;
                }
                // The alignment is built from the image's own axes before the access is requested,
                // so the layout is fully set by the time the bitmap is read.
                format.Alignment = new Coordinates(image.Size.Axes);
                // The requested color space is applied only to color formats; a plain format
                // ignores the color_space argument.
                if (format is IColorFormat)
                {
                    (format as IColorFormat).ColorSpace = Globals.ColorSpaces[color_space];                    
                }
                
                // The access is read-only, and the cloned format asks the image to deliver its
                // pixels already converted to the layout chosen above.
                BitmapAccessProperties properties = new BitmapAccessProperties();
                properties.Options = BitmapAccessOptionsEnum.Read;
                properties.Format = format;                
                // The bitmap access is disposed when the block ends, which happens only after the
                // bytes have been copied into the NumPy array.
                using (IBitmapAccess block = image.BitmapAccess(properties))
                {
                    // copy image to CPU
                    IntPtr source = block.Bitmap.Memory.Address;
                    // Create new array data source
                    // dtype needs to match with data type of the array elements
                    dynamic array = np.empty(PythonEngine.Eval(string.Format("({0}, {1}, {2})", height, width, channels)), GetNpArrayType(format.NumericType, np));
                    // Get the pointer to the numpy array data
                    long target = (long)array.__array_interface__["data"][0].As<long>();
                    // Copy bytes
                    CopyBytes(source, target, format.ByteSize(image.Size));

                    // The returned array owns its own copy of the pixels, so it stays valid after
                    // the bitmap access is released.
                    return array;
                }
            }
        }

        /// <summary>
        /// Wraps the array's data pointer instead of copying it, so the array must be contiguous in
        /// the matching layout and must not be freed while the Image is in use.
        /// </summary>
        public static Image from_numpy_array(dynamic numpy_array, string color_space = "RGB")
        {
            using (Py.GIL())
            {
                dynamic np = Py.Import("numpy");

                // Per NumPy's array interface, the first item of the "data" entry is the address
                // of the first element.
                long address = numpy_array.__array_interface__["data"][0].As<long>();
                List<long> dims = GetDimensions(numpy_array);

                // A trailing axis of length 1 is dropped, so shape (480, 640, 1) is treated as a
                // 2-D grayscale image rather than a one-band color image.
                if (dims.Last() == 1) dims.RemoveAt(dims.Count - 1);

                Coordinates coords = null;
                IFormat format = null;

                switch (dims.Count)
                {
                    // NumPy shapes list rows first, so shape (480, 640) becomes X = 640 and Y =
                    // 480.
                    case 2:
                        coords = new Coordinates(dims[1], dims[0], AxisEnum.X | AxisEnum.Y);
                        format = new UniformFormat(new StorageOrder("XY"));
                        break;
                    // Shape (480, 640, 3) becomes X = 640, Y = 480, B = 3, with channel-first
                    // storage so the channels of each pixel sit together as in a C-ordered array.
                    case 3:
                        coords = new Coordinates(dims[1], dims[0], dims[2], AxisEnum.X | AxisEnum.Y | AxisEnum.B);
                        format = new UniformColorFormat(new StorageOrder("BXY"));
                        (format as IColorFormat).ColorSpace = Globals.ColorSpaces[color_space];
                        break;
                    default:
                        throw new Exception(String.Format("Array dimensions not supported '{0}'. Must be 2 or 3.", dims.Count) );
                }

                // The element type comes from the dtype name; an unmapped name such as bool makes
                // GetNumericType throw.
                format.NumericType = GetNumericType(numpy_array.dtype.name.ToString());
                
                return new Image(new IntPtr(address), coords, format, true);                
            }
        }
        
        /// <summary>
        /// Builds a 1-D array with one element per object in the attribute's object set, in object
        /// order.
        /// </summary>
        public static dynamic to_numpy_array(IAttribute attribute, double undefined_value = Double.NaN)
        {
            using (Py.GIL())
            {
                dynamic np = Py.Import("numpy");                
                IObjectSet objectset = attribute.ObjectSet;
                // Only int, float and double attributes are supported; any other type throws
                // inside GetNpArrayType before anything is copied.
                Type type = attribute.DataType;
                
                dynamic array = np.empty(PythonEngine.Eval(string.Format("({0})", objectset.Objects.Count)), GetNpArrayType(type, np));
                
                long target = (long)array.__array_interface__["data"][0].As<long>();
                // An int cannot hold NaN, so the default NaN is replaced by 0 for int attributes,
                // while float attributes get a float NaN and any other number is cast down.
                if (type == typeof(int)) CopyValues<int>(attribute, target, Double.IsNaN(undefined_value)? 0 : (int)undefined_value);
                else if (type == typeof(float)) CopyValues<float>(attribute, target, Double.IsNaN(undefined_value)? Single.NaN : (float)undefined_value);
                else if (type == typeof(double)) CopyValues<double>(attribute, target, undefined_value);
                    
                return array;
            }
        }
        
        /// <summary>
        /// Writes array elements into the attribute, pairing the i-th element with the i-th object;
        /// the array's dtype must match the attribute's type exactly, such as int32 for int.
        /// </summary>
        public static void copy_scalars(dynamic numpy_array, IAttribute attribute)
        {
            using (Py.GIL())
            {
                dynamic np = Py.Import("numpy");

                // Read target address
                long target = numpy_array.__array_interface__["data"][0].As<long>();
                
                // Read Collection type
                IObjectSet objectset = attribute.ObjectSet;
                // The attribute's CLR type picks both the expected dtype name and the
                // CopyValues<T> instance used below.
                Type type = attribute.DataType;

                // This check runs before the dtype check and may add objects to an empty set, so a
                // dtype mismatch can still leave those new objects in place.
                CheckArray1D(numpy_array, objectset);
                
                // Check array type
                string source_type = numpy_array.dtype.name.ToString();
                // Comparing names means a float64 array is rejected for a float attribute instead
                // of being converted.
                string target_type = GetNpArrayTypeName(type, np);

                if (source_type != target_type)
                    throw new Exception("Invalid array type '" + source_type + " (expected '" + target_type + "')");

                // Call template function
                if (type == typeof(int)) CopyValues<int>(target, attribute);
                else if (type == typeof(float)) CopyValues<float>(target, attribute);
                else if (type == typeof(double)) CopyValues<double>(target, attribute);
            }
        }
        
        /// <summary>
        /// Creates the attribute with a CLR type taken from the array's dtype when it is missing,
        /// then defers to the overload above, which throws for any type other than int, float or
        /// double.
        /// </summary>
        public static void copy_scalars(dynamic numpy_array, IObjectSet objectset, string attribute_name)
        {
            if (!objectset.Attributes.Contains(attribute_name))
            {
                objectset.Attributes.Add(GetNPArrayType(numpy_array), attribute_name);
            }
            copy_scalars(numpy_array, objectset.Attributes[attribute_name]);
        }
       
        /// <summary>
        /// Each element is turned into a .NET string through Python.Runtime, so numeric elements
        /// are accepted as well as text.
        /// </summary>
        public static void copy_strings(dynamic numpy_array, IAttribute attribute)
        {
            using (Py.GIL())
            {
                dynamic np = Py.Import("numpy");

                // Read target address
                long target = numpy_array.__array_interface__["data"][0].As<long>();
                
                // Read Collection type
                IObjectSet objectset = attribute.ObjectSet;
                Type type = attribute.DataType;

                // Check array dimensions
                List<long> array_dims = GetDimensions(numpy_array);

                // Object keys are fetched after this check, so objects created here for an empty
                // set are included.
                CheckArray1D(array_dims, objectset);

                Key[] objects = attribute.ObjectSet.Keys;

                for (int i = 0; i < array_dims[0]; i++)
                {
                    var value = (string)numpy_array[i].As<string>();
                    // Elements and keys are matched by position in the Keys array.
                    attribute[objects[i]] = value; 
                }
            }
        }
        
        /// <summary>
        /// A missing attribute is created as a string attribute before the values are copied.
        /// </summary>
        public static void copy_strings(dynamic numpy_array, IObjectSet objectSet, string attribute_name)
        {
            if (!objectSet.Attributes.Contains(attribute_name))
            {                
                objectSet.Attributes.Add(typeof(string), attribute_name);
            }
            copy_strings(numpy_array, objectSet.Attributes[attribute_name]);
        }

        /// <summary>
        /// Each element must be indexable with four numbers, read in order as x0, y0, x1, y1 and
        /// passed to the RectangleF constructor as given.
        /// </summary>
        public static void copy_rectangles(dynamic numpy_array_of_tuples, IAttribute attribute)
        {            
            Type IRectangle = typeof(Geometry.TwoD.IRectangleF);

            // The type check happens before the GIL is taken, so a wrong attribute fails without
            // touching Python.
            if (attribute.DataType != IRectangle)
                throw new Exception(String.Format("Attribute {0} must be of type {1}", attribute.Name, IRectangle.FullName));

            using (Py.GIL())
            {
                List<long> array_dims = GetDimensions(numpy_array_of_tuples);

                // The array length must equal the number of objects, unless the set is empty, in
                // which case one object is created per element.
                CheckArray1D(array_dims, attribute.ObjectSet);

                Key[] objects = attribute.ObjectSet.Keys;

                for (int i = 0; i < array_dims[0]; i++)
                {
                    var tuple = numpy_array_of_tuples[i];
                    float x0 = (float)tuple[0].As<float>();
                    float y0 = (float)tuple[1].As<float>();
                    float x1 = (float)tuple[2].As<float>();
                    float y1 = (float)tuple[3].As<float>();
                    // Only the first four items of each element are read; any further items are
                    // ignored.
                    Geometry.TwoD.RectangleF rect = new Geometry.TwoD.RectangleF(x0, y0, x1, y1, AxisEnum.X | AxisEnum.Y);
                    attribute[objects[i]] = rect;
                }
            }
        }
        
        /// <summary>
        /// A missing attribute is created as an IRectangleF attribute, which is exactly the type
        /// the overload above requires.
        /// </summary>
        public static void copy_rectangles(dynamic numpy_array_of_tuples, IObjectSet objectset, string attribute_name)
        {
            if (!objectset.Attributes.Contains(attribute_name))
            {
                objectset.Attributes.Add(typeof(Geometry.TwoD.IRectangleF), attribute_name);
            }
            copy_rectangles(numpy_array_of_tuples, objectset.Attributes[attribute_name]);
        }

        /// <summary>
        /// Each element is a sequence of points, and each point is indexable as (x, y); elements
        /// may hold different numbers of points.
        /// </summary>
        public static void copy_polygons(dynamic numpy_array_of_list_of_tuples, IAttribute attribute)
        {
            Type IPolygon = typeof(Geometry.TwoD.IPolygonF);

            if (attribute.DataType != IPolygon)
                throw new Exception(String.Format("Attribute {0} must be of type {1}", attribute.Name, IPolygon.FullName));

            using (Py.GIL())
            {
                List<long> array_dims = GetDimensions(numpy_array_of_list_of_tuples);
                CheckArray1D(array_dims, attribute.ObjectSet);
                Key[] objects = attribute.ObjectSet.Keys;

                // Python's built-in len is fetched once and reused, because the per-element
                // sequences may be lists or arrays that expose no length through the dynamic
                // binder.
                dynamic builtin_len = PythonEngine.Eval("len");

                for (int i = 0; i < array_dims[0]; i++)                
                {
                    // Each element has 'N' tuples
                    var list = numpy_array_of_list_of_tuples[i];
                    // An element with zero points yields a polygon with an empty point collection.
                    int count = builtin_len(list).As<int>();

                    // Get points
                    var points = new global::System.Drawing.PointF[count];
                    for (int j = 0; j < count; j++)
                    {
                        var p = list[j];
                        float x = (float)p[0].As<float>();
                        float y = (float)p[1].As<float>();
                        points[j] = new global::System.Drawing.PointF(x, y);
                    }

                    // Create polygon
                    var polygon = new Geometry.TwoD.PolygonF(new Drawing.PointFCollection(points), AxisEnum.X|AxisEnum.Y);
                    
                    // Set
                    attribute[objects[i]] = polygon;
                }
            }
        }

        /// <summary>
        /// A missing attribute is created as an IPolygonF attribute, the only type the overload
        /// above accepts.
        /// </summary>
        public static void copy_polygons(dynamic numpy_array_of_list_of_tuples, IObjectSet objectset, string attribute_name)
        {
            if (!objectset.Attributes.Contains(attribute_name))
            {
                objectset.Attributes.Add(typeof(Geometry.TwoD.IPolygonF), attribute_name);
            }
            copy_polygons(numpy_array_of_list_of_tuples, objectset.Attributes[attribute_name]);
        }

        /// <summary>
        /// Reads the array's shape tuple into a list, outermost axis first; for shape (480, 640, 3)
        /// it returns [480, 640, 3].
        /// </summary>
        private static List<long> GetDimensions(dynamic numpy_array)
        {
            dynamic shape = numpy_array.shape;
            List<long> values = new List<long>();
            foreach (var i in shape)
            {
                values.Add((long)i.As<long>());
            }
            return values;
        }

        /// <summary>
        /// Copies count bytes one at a time from the source address to the target address; both
        /// buffers must hold at least count bytes, and nothing checks this.
        /// </summary>
        private static unsafe void CopyBytes(nint source, long target, long count)
        {
            byte* sourceBytes = (byte*)(void*)source;
            byte* targetBytes = (byte*)target;
            for (long i = 0; i < count; i++)
            {
                targetBytes[i] = sourceBytes[i];
            }
        }
        
        /// <summary>
        /// Rejects arrays with more than one axis, then fills an empty object set with one new
        /// object per element; for example, a length-5 array and an empty set gives 5 new objects.
        /// </summary>
        private static void CheckArray1D(List<long> dims, IObjectSet os)
        {
            if (dims.Count > 1) 
                throw new Exception("One dimensional array expected");
            
            long objects_count = os.Objects.Count;
            // A set that already has objects is never resized, so an array of 5 against a set of
            // 3, or a length-0 array against a non-empty set, throws.
            if (dims[0] > 0 && os.Objects.Count == 0)
            {
                for (int i=0; i < dims[0]; i++) os.Objects.Add();
            }
            else if (dims[0] != objects_count)
                throw new Exception(String.Format("Invalid array size: '{0}' (expected size:'{1}')", dims[0], objects_count));
        }
        
        /// <summary>
        /// This overload reads the shape from the Python array and then applies the same rules.
        /// </summary>
        private static void CheckArray1D(dynamic numpy_array, IObjectSet os)
        {
            CheckArray1D(GetDimensions(numpy_array), os);
        }
        
        /// <summary>
        /// Maps a NumPy dtype name to the image numeric type; GetType below keeps a parallel table
        /// to CLR types, and the two must list the same names.
        /// </summary>
        private static NumericTypeEnum GetNumericType(string dtypeName)
        {
            switch (dtypeName)
            {
                case "int8":
                {
                    return NumericTypeEnum.ntInt8;
                }
                case "uint8":
                {
                    return NumericTypeEnum.ntUInt8;
                }
                case "int16":
                {
                    return NumericTypeEnum.ntInt16;
                }
                case "uint16":
                {
                    return NumericTypeEnum.ntUInt16;
                }
                case "int32":
                {
                    return NumericTypeEnum.ntInt32;
                }
                case "uint32":
                {
                    return NumericTypeEnum.ntUInt32;
                }
                case "int64":
                {
                    return NumericTypeEnum.ntInt64;
                }
                case "uint64":
                {
                    return NumericTypeEnum.ntUInt64;
                }
                case "float32":
                {
                    return NumericTypeEnum.ntFloat;
                }
                case "float64":
                {
                    return NumericTypeEnum.ntDouble;
                }
                case "complex64":
                {
                    return NumericTypeEnum.ntComplexF;
                }
                case "complex128":
                {
                    return NumericTypeEnum.ntComplexD;
                }
            }
            // Any name not listed, such as bool or float16, ends here.
            throw new Exception("Data type not supported '" + dtypeName + "'");
        }

        /// <summary>
        /// Maps the same dtype names to CLR types; this is used to choose the type of a newly
        /// created attribute.
        /// </summary>
        private static Type GetType(string dtypeName)
        {
            switch (dtypeName)
            {
                case "int8":
                    {
                        return typeof(sbyte);
                    }
                case "uint8":
                    {
                        return typeof(byte);
                    }
                case "int16":
                    {
                        return typeof(short);
                    }
                case "uint16":
                    {
                        return typeof(ushort);
                    }
                case "int32":
                    {
                        return typeof(int);
                    }
                case "uint32":
                    {
                        return typeof(uint);
                    }
                case "int64":
                    {
                        return typeof(long);
                    }
                case "uint64":
                    {
                        return typeof(ulong);
                    }
                case "float32":
                    {
                        return typeof(float);
                    }
                case "float64":
                    {
                        return typeof(double);
                    }
                case "complex64":
                    {
                        return typeof(Math.ComplexF);
                    }
                case "complex128":
                    {
                        return typeof(Math.ComplexD);
                    }
            }
            throw new Exception("Data type not supported '" + dtypeName + "'");
        }

        /// <summary>
        /// Reads the dtype name of the given array under the GIL and maps it to a CLR type through
        /// GetType.
        /// </summary>
        private static Type GetNPArrayType(dynamic numpy_array)
        {
            using (Py.GIL())
            {
                dynamic np = Py.Import("numpy");
                string name = numpy_array.dtype.name.ToString();
                return GetType(name);
            }
        }

        /// <summary>
        /// The reverse of GetNumericType; only the listed types map, so any other value, including
        /// the 64-bit integer types, throws.
        /// </summary>
        private static dynamic GetNpArrayType(NumericTypeEnum nt, dynamic np)
        {
            switch (nt)
            {                
                case NumericTypeEnum.ntInt8:
                    return np.int8;
                case NumericTypeEnum.ntUInt8:
                    return np.uint8;
                case NumericTypeEnum.ntInt16:
                    return np.int16;
                case NumericTypeEnum.ntUInt16:
                    return np.uint16;
                case NumericTypeEnum.ntInt32:
                    return np.int32;
                case NumericTypeEnum.ntUInt32:
                    return np.uint32;                
                case NumericTypeEnum.ntFloat:
                    return np.float32;
                case NumericTypeEnum.ntDouble:
                    return np.float64;
                case NumericTypeEnum.ntComplexF:
                    return np.complex64;
                case NumericTypeEnum.ntComplexD:
                    return np.complex128;
                default:
                    throw new Exception(String.Format("Data type not supported '{0}'", nt));
            }
        }

        /// <summary>
        /// Shares its three supported types with GetNpArrayTypeName, and both must change together
        /// so exported and imported attributes agree on dtypes.
        /// </summary>
        private static dynamic GetNpArrayType(Type type, dynamic np)
        {
            if (type == typeof(int))
                return np.int32;
            else if (type == typeof(float))
                return np.float32;
            else if (type == typeof(double))
                return np.float64;
            else
                throw new Exception("Attribute type not supported '" + type.FullName + "'");
        }

        /// <summary>
        /// Returns the dtype name that copy_scalars compares with the source array's dtype.name;
        /// the names are NumPy's standard dtype names.
        /// </summary>
        private static string GetNpArrayTypeName(Type type, dynamic np)
        {
            if (type == typeof(int))
                return "int32";
            else if (type == typeof(float))
                return "float32";
            else if (type == typeof(double))
                return "float64";
            else
                throw new Exception("Attribute type not supported '" + type.FullName + "'");
        }
    }
}
