namespace DrabeRelCode
{
	/// <summary>
	/// Settings for an adaptive threshold. The values are only stored; no setter checks or clamps
	/// them.
	/// </summary>
	public class AdaptiveThresholdFilter : IImageFilter
    {
        /// <summary>
        /// Threshold to change pixel to white for adaptive threshold, value range of (0-1)
        /// </summary>
        public float Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

        /// <summary>
        /// Upper color for threshold filter
        /// </summary>
        public IronSoftware.Drawing.Color Upper
		{
			get { return _upper; }
			set { _upper = value; }
		}

        /// <summary>
        /// Lower color for threshold filter
        /// </summary>
        public IronSoftware.Drawing.Color Lower
		{
			get { return _lower; }
			set { _lower = value; }
		}

        /// <summary>
        /// A user defined rectangular crop region to apply the filter to (optional).
        /// </summary>
        public IronSoftware.Drawing.Rectangle Rectangle
		{
			get { return _rectangle; }
			set { _rectangle = value; }
		}

        /// <summary>
        /// Default threshold 1, with white as the upper and black as the lower color.
        /// </summary>
        private float _threshold = 1f;
		private IronSoftware.Drawing.Color _upper = IronSoftware.Drawing.Color.White;
		private IronSoftware.Drawing.Color _lower = IronSoftware.Drawing.Color.Black;
		/// <summary>
		/// Left at its default unless a constructor or the setter assigns it; the Rectangle summary
		/// calls the region optional.
		/// </summary>
		private IronSoftware.Drawing.Rectangle _rectangle;

		/// <summary>
		/// Create an Adaptive Threshold Filter
		/// </summary>
		public AdaptiveThresholdFilter()
		{
		}

        /// <summary>
        /// Create an Adaptive Threshold Filter with threshold value
        /// </summary>
        /// <param name="threshold">Value range of (0-1)</param>
		public AdaptiveThresholdFilter(float threshold)
		{
			// The 0-1 range in the summary is not enforced here; any float is stored as given.
			Threshold = threshold;
		}

        /// <summary>
        /// Create an Adaptive Threshold Filter with Upper and Lower color
        /// </summary>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="threshold">Value range of (0-1)</param>
        public AdaptiveThresholdFilter(IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, float threshold)
		{
			Upper = upper;
			Lower = lower;
			Threshold = threshold;
		}

        /// <summary>
        /// Create an Adaptive Threshold Filter with threshold value, and a rectangular crop region
        /// </summary>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="rectangle">A user defined rectangular crop region to apply the threshold filter to</param>
        public AdaptiveThresholdFilter(float threshold, IronSoftware.Drawing.Rectangle rectangle)
		{
			Threshold = threshold;
			Rectangle = rectangle;
		}

        /// <summary>
        /// Create an Adaptive Threshold Filter with threshold value, Upper and Lower color, and a rectangular crop region
        /// </summary>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="rectangle">A user defined rectangular crop region to apply the threshold filter to</param>
        public AdaptiveThresholdFilter(float threshold, IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, IronSoftware.Drawing.Rectangle rectangle)
		{
			Threshold = threshold;
			Upper = upper;
			Lower = lower;
			Rectangle = rectangle;
		}
	}

	/// <summary>
	/// Settings for a binary threshold. Like the adaptive filter, it adds a selectable binarization
	/// method, and no setter checks its value.
	/// </summary>
	public class BinaryThresholdFilter : IImageFilter
    {
        /// <summary>
        /// Threshold to change pixel to white for binary threshold, value range of (0-1)
        /// </summary>
        public float Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

        /// <summary>
        /// Upper color for threshold filter
        /// </summary>
        public IronSoftware.Drawing.Color Upper
		{
			get { return _upper; }
			set { _upper = value; }
		}

        /// <summary>
        /// Lower color for threshold filter
        /// </summary>
        public IronSoftware.Drawing.Color Lower
		{
			get { return _lower; }
			set { _lower = value; }
		}

        /// <summary>
        /// A user defined rectangular crop region to apply the filter to (optional).
        /// </summary>
        public IronSoftware.Drawing.Rectangle Rectangle
		{
			get { return _rectangle; }
			set { _rectangle = value; }
		}

        /// <summary>
        /// Choosing another binarization method will only affect barcode images with non-uniform lighting or images with many small details. Only one method is used per process.
        /// </summary>
        public Internals.BinarizationMethod BinarizationMethod
        {
            get { return _binarizationMethod; }
            set { _binarizationMethod = value; }
        }

        /// <summary>
        /// Defaults are a threshold of 0.85, white upper and black lower colors, and the Otsu
        /// method.
        /// </summary>
        private float _threshold = 0.85f;
		private IronSoftware.Drawing.Color _upper = IronSoftware.Drawing.Color.White;
		private IronSoftware.Drawing.Color _lower = IronSoftware.Drawing.Color.Black;
		private IronSoftware.Drawing.Rectangle _rectangle;
		/// <summary>
		/// Constructors that take no method keep Otsu, so only the overloads with a
		/// binarizationMethod argument change it.
		/// </summary>
		private Internals.BinarizationMethod _binarizationMethod = Internals.BinarizationMethod.Otsu;

		/// <summary>
		/// Create a Binary Threshold Filter
		/// </summary>
		public BinaryThresholdFilter()
		{
		}

        /// <summary>
        /// Create a Binary Threshold Filter with threshold value
        /// </summary>
        /// <param name="threshold">Value range of (0-1)</param>
        public BinaryThresholdFilter(float threshold)
		{
			// Colors, region and method keep their field defaults in this overload.
			Threshold = threshold;
		}

        /// <summary>
        /// Create a Binary Threshold Filter with binarization method
        /// </summary>
        /// <param name="binarizationMethod">Choosing another binarization method will only affect barcode images with non-uniform lighting or images with many small details. Only one method is used per process.</param>
        public BinaryThresholdFilter(Internals.BinarizationMethod binarizationMethod)
        {
            BinarizationMethod = binarizationMethod;
        }

        /// <summary>
        /// Create a Binary Threshold Filter with threshold value and binarization method
        /// </summary>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="binarizationMethod">Choosing another binarization method will only affect barcode images with non-uniform lighting or images with many small details. Only one method is used per process.</param>
        public BinaryThresholdFilter(float threshold, Internals.BinarizationMethod binarizationMethod)
        {
            Threshold = threshold;
            BinarizationMethod = binarizationMethod;
        }

        /// <summary>
        /// Create a Binary Threshold Filter with Upper and Lower color
        /// </summary>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="threshold">Value range of (0-1)</param>
		public BinaryThresholdFilter(IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, float threshold)
		{
			Upper = upper;
			Lower = lower;
			Threshold = threshold;
		}

        /// <summary>
        /// Create a Binary Threshold Filter with Upper and Lower color
        /// </summary>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="binarizationMethod">Choosing another binarization method will only affect barcode images with non-uniform lighting or images with many small details. Only one method is used per process.</param>
        public BinaryThresholdFilter(IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, float threshold, Internals.BinarizationMethod binarizationMethod)
        {
            Upper = upper;
            Lower = lower;
            Threshold = threshold;
            BinarizationMethod = binarizationMethod;
        }

        /// <summary>
        /// Create a Binary Threshold Filter with threshold value, and a rectangular crop region
        /// </summary>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="rectangle">A user defined rectangular crop region to apply the threshold filter to</param>
        public BinaryThresholdFilter(IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, float threshold, IronSoftware.Drawing.Rectangle rectangle)
		{
			Upper = upper;
			Lower = lower;
			Threshold = threshold;
			Rectangle = rectangle;
		}

        /// <summary>
        /// Create a Binary Threshold Filter with threshold value, and a rectangular crop region
        /// </summary>
        /// <param name="upper">Upper color for threshold filter</param>
        /// <param name="lower">Lower color for threshold filter</param>
        /// <param name="threshold">Value range of (0-1)</param>
        /// <param name="rectangle">A user defined rectangular crop region to apply the threshold filter to</param>
        /// <param name="binarizationMethod">Choosing another binarization method will only affect barcode images with non-uniform lighting or images with many small details. Only one method is used per process.</param>
        public BinaryThresholdFilter(IronSoftware.Drawing.Color upper, IronSoftware.Drawing.Color lower, float threshold, IronSoftware.Drawing.Rectangle rectangle, Internals.BinarizationMethod binarizationMethod)
        {
            Upper = upper;
            Lower = lower;
            Threshold = threshold;
            Rectangle = rectangle;
            BinarizationMethod = binarizationMethod;
        }
    }

	/// <summary>
	/// Brightness setting holding a single amount.
	/// </summary>
	public class BrightnessFilter : IImageFilter
    {
		/// <summary>
		/// Amount of Brightness
		/// </summary>
		public float Amount
        {
			get { return _amount; }
			set { _amount = value; }
		}

        /// <summary>
        /// Defaults to 0; the constructor summary gives 0-100 as the range, and nothing here checks
        /// it.
        /// </summary>
        private float _amount = 0.0f;

        /// <summary>
        /// Create a Brightness Filter
        /// </summary>
        public BrightnessFilter()
		{ }

        /// <summary>
        /// Create a Brightness Filter with the value of Brightness amount
        /// </summary>
        /// <param name="amount">Value range of (0-100)</param>
        public BrightnessFilter(float amount)
        {
            Amount = amount;
        }
	}

	/// <summary>
	/// Contrast setting holding a single amount.
	/// </summary>
	public class ContrastFilter : IImageFilter
    {
        /// <summary>
        /// Amount of Contrast
        /// </summary>
		public float Amount
		{
			get { return _amount; }
			set { _amount = value; }
		}

        /// <summary>
        /// Defaults to 1.9, which is what the parameterless constructor leaves in place.
        /// </summary>
        private float _amount = 1.9f;

		/// <summary>
		/// Create a Contrast Filter
		/// </summary>
		public ContrastFilter()
		{ }

		/// <summary>
		/// Create a Contrast Filter with the value of Contrast amount
		/// </summary>
		/// <param name="amount">Value range of (0-100)</param>
		public ContrastFilter(float amount)
		{
			// Stored as given; the 0-100 range in the summary is not checked.
			Amount = amount;
		}
	}

    /// <summary>
    /// Invert setting whose only value is the optional region.
    /// </summary>
    public class InvertFilter : IImageFilter
    {
        /// <summary>
        /// A user defined rectangular crop region to apply the filter to (optional).
        /// </summary>
        public IronSoftware.Drawing.Rectangle Rectangle
		{
			get { return _rectangle; }
			set { _rectangle = value; }
		}

        /// <summary>
        /// Stays at its default when the parameterless constructor is used.
        /// </summary>
        private IronSoftware.Drawing.Rectangle _rectangle;

		/// <summary>
		/// Create a Invert Filter
		/// </summary>
		public InvertFilter()
		{
		}

		/// <summary>
		/// Create a Invert Filter with definition of Rectangle
		/// </summary>
		/// <param name="rectangle">Rectangle definition</param>
		public InvertFilter(IronSoftware.Drawing.Rectangle rectangle)
		{
			Rectangle = rectangle;
		}
	}

    /// <summary>
    /// Sharpen setting; the summary ties its sigma to a Laplacian operation.
    /// </summary>
    public class SharpenFilter : IImageFilter
    {
		/// <summary>
		/// Sigma value of the Sharpen Filter
		/// </summary>
		public float Sigma
        {
			get { return _sigma; }
			set { _sigma = value; }
		}

        /// <summary>
        /// Defaults to 1.9 unless a sigma is passed in.
        /// </summary>
        private float _sigma = 1.9f;

		/// <summary>
		/// Create a Sharpen Filter
		/// </summary>
		public SharpenFilter()
		{ }

		/// <summary>
		/// Create a Sharpen Filter with the value of Sigma
		/// </summary>
		/// <param name="sigma">Sigma for Laplacian operation</param>
		public SharpenFilter(float sigma)
		{
			Sigma = sigma;
		}
	}

	/// <summary>
	/// Gaussian blur setting with kernel size and sigma.
	/// </summary>
	public class GaussianBlurFilter : IImageFilter
    {
		/// <summary>
		/// Gauss kernel width (default : 3)
		/// </summary>
		public int KernelWidth
		{
			get { return _kernelWidth; }
			set { _kernelWidth = value; }
		}

		/// <summary>
		/// Gauss kernel height (default : 3)
		/// </summary>
		public int KernelHeight
		{
			get { return _kernelHeight; }
			set { _kernelHeight = value; }
		}

		/// <summary>
		/// Sigma value of Gaussian Blur
		/// </summary>
		public float Sigma
        {
			get { return _sigma; }
			set { _sigma = value; }
		}

        /// <summary>
        /// Defaults are a 3 by 3 kernel and sigma 1.9. Kernel width and height are stored without
        /// checks on sign, zero or oddness.
        /// </summary>
        private int _kernelWidth = 3;
		private int _kernelHeight = 3;
		private float _sigma = 1.9f;

		/// <summary>
		/// Create a Gaussian Blur Filter
		/// </summary>
		public GaussianBlurFilter()
		{ }

        /// <summary>
        /// Create a Gaussian Blur Filter with the value of Sigma
        /// </summary>
        /// <param name="sigma">Gaussian blur sigma value</param>
		public GaussianBlurFilter(float sigma)
		{
			// Only sigma changes here; the kernel stays 3 by 3.
			Sigma = sigma;
		}

        /// <summary>
        /// Create a Gaussian Blur Filter with parameters of kernel width, height and sigma
        /// </summary>
        /// <param name="kernelWidth">Gaussian kernel width</param>
        /// <param name="kernelHeight">Gaussian kernel height</param>
        /// <param name="sigma">Gaussian Filter Sigma</param>
		public GaussianBlurFilter(int kernelWidth, int kernelHeight, float sigma)
		{
			// Width and height are set independently, so a non-square kernel such as 5 by 3 can be
			// stored.
			KernelWidth = kernelWidth;
			KernelHeight = kernelHeight;
			Sigma = sigma;
		}
	}
}
