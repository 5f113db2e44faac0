using Iron.BarCode.Extensions;
using IronSoftware.Drawing;
using IronSoftware.Logger;
using System;
using System.IO;
using System.Reflection;

namespace DrabeRelCode
{
    /// <summary>
    /// Class responsible for handling Data Matrix Codes.
    /// </summary>
    public static class DataMatrixWriter
    {
        /// <summary>
        /// The shape of a Data Matrix Barcode.
        /// </summary>
        public enum DataMatrixShape
        {
            /// <summary>
            /// The shape is chosen automatically.
            /// </summary>
            Automatic = 0,

            /// <summary>
            /// A square Data Matrix Barcode.
            /// </summary>
            Square = 1,

            /// <summary>
            /// A rectangular Data Matrix Barcode.
            /// </summary>
            Rectangular = 2
        }

        #region String

        /// <summary>
        /// Creates a DataMatrix Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            string value,
            int size = 500
        )
        {
            // Every public overload logs its own method and arguments before generating, so the
            // log shows what the caller passed rather than the values after forwarding.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, size });
            // Overloads that take a single size always ask for a square symbol with that size as
            // both width and height. Only the overloads with a shape parameter can choose
            // Automatic or Rectangular.
            return DataMatrixGeneration(
                value: value,
                shape: DataMatrixShape.Square,
                width: size,
                height: size
                );
        }


        /// <summary>
        /// Creates a DataMatrix Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            string value,
            int size,
            EciMode eciMode
            )
        {
            // The ECI mode is passed through unchanged. Overloads without it leave EciMode null in
            // the properties.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, size, eciMode });
            return DataMatrixGeneration(
                value: value,
                shape: DataMatrixShape.Square,
                width: size,
                height: size,
                eciMode: eciMode
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a byte array
        /// </summary>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            byte[] binaryData,
            int size = 500
        )
        {
            // The array itself is logged, not a copy or a summary of its contents.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, size });
            // Value is passed as null because the properties expect either Value or BinaryData,
            // not both.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryData,
                shape: DataMatrixShape.Square,
                width: size,
                height: size
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a byte array
        /// </summary>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            byte[] binaryData,
            int size,
            EciMode eciMode
        )
        {
            // Logged before generation, in the same way as the string overloads.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, size, eciMode });
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryData,
                shape: DataMatrixShape.Square,
                width: size,
                height: size,
                eciMode: eciMode
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a Stream
        /// </summary>
        /// <param name="binaryDataStream">The Stream containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            Stream binaryDataStream,
            int size = 500
        )
        {
            // The stream object is logged before it is read, so the log holds the stream reference
            // and not the bytes.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, size });
            // The whole stream is read into a byte array here, so encoding starts from the
            // stream's current position and leaves the stream consumed. Callers that reuse the
            // stream must rewind it.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                shape: DataMatrixShape.Square,
                width: size,
                height: size
            );
        }


        /// <summary>
        /// Creates a DataMatrix Barcode from a Stream
        /// </summary>
        /// <param name="binaryDataStream">The Stream containing the data to encode into the barcode</param>
        /// <param name="size">The size of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            Stream binaryDataStream,
            int size,
            EciMode eciMode
        )
        {
            // As in the overload without an ECI mode, the stream is logged first and then read.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, size, eciMode });
            // The stream is read in full before the properties are built. From then on it is
            // handled exactly like the byte-array overload.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                shape: DataMatrixShape.Square,
                width: size,
                height: size,
                eciMode: eciMode
            );
        }

        #endregion

        /// <summary>
        /// Creates a DataMatrix Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            string value,
            DataMatrixShape shape,
            int width = 500,
            int height = 500
        )
        {
            // Width and height are logged as given. Any raising to the minimum image size happens
            // later, in UpdateHeightWidth_IfRequired.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, shape, width, height });
            // The shape reaches the properties unchanged. Width and height are not forced to be
            // equal for any shape.
            return DataMatrixGeneration(
                value: value,
                shape: shape,
                width: width,
                height: height
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from string toCreate
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            string value,
            DataMatrixShape shape,
            int width,
            int height,
            EciMode eciMode
        )
        {
            // The log entry includes the ECI mode so it can be told apart from the overload
            // without one.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { value, shape, width, height, eciMode });
            // Same forwarding as the overload without an ECI mode, except EciMode is set.
            return DataMatrixGeneration(
                value: value,
                shape: shape,
                width: width,
                height: height,
                eciMode: eciMode
            );
        }


        /// <summary>
        /// Creates a DataMatrix Barcode from a byte array
        /// </summary>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            byte[] binaryData,
            DataMatrixShape shape,
            int width = 500,
            int height = 500
        )
        {
            // The byte array is logged as a reference before generation.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, shape, width, height });
            // Value is null for binary input. DisplayValue then stays null unless it is set
            // elsewhere.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryData,
                shape: shape,
                width: width,
                height: height
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a byte array
        /// </summary>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            byte[] binaryData,
            DataMatrixShape shape,
            int width,
            int height,
            EciMode eciMode
        )
        {
            // Logged with all five arguments before any generation happens.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryData, shape, width, height, eciMode });
            // The same forwarding as the string form, with the data carried in BinaryData instead.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryData,
                shape: shape,
                width: width,
                height: height,
                eciMode: eciMode
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a stream
        /// </summary>
        /// <param name="binaryDataStream">The stream containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            Stream binaryDataStream,
            DataMatrixShape shape,
            int width = 500,
            int height = 500
        )
        {
            // The stream reference is logged before ReadAllBytes consumes it.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, shape, width, height });
            // The stream is read to the end here. A stream left at its end by an earlier read
            // gives whatever bytes remain after its position.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                shape: shape,
                width: width,
                height: height
            );
        }

        /// <summary>
        /// Creates a DataMatrix Barcode from a stream
        /// </summary>
        /// <param name="binaryDataStream">The stream containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        public static GeneratedBarcode CreateDataMatrix(
            Stream binaryDataStream,
            DataMatrixShape shape,
            int width,
            int height,
            EciMode eciMode
        )
        {
            // Logged before the stream is read, like the other stream overloads.
            MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { binaryDataStream, shape, width, height, eciMode });
            // The stream is read in full and then treated as binary data with the given shape and
            // ECI mode.
            return DataMatrixGeneration(
                value: null,
                binaryData: binaryDataStream.ReadAllBytes(),
                shape: shape,
                width: width,
                height: height,
                eciMode: eciMode
            );
        }

        /// <summary>
        /// Central function used to generate for all DataMatrix Barcode requests
        /// </summary>
        /// <param name="value">The string containing the data to encode into the barcode</param>
        /// <param name="binaryData">The byte array containing the data to encode into the barcode</param>
        /// <param name="shape">The shape of the Data Matrix Barcode generated</param>
        /// <param name="width">The width of the Barcode Image generated; must be greater than 0</param>
        /// <param name="height">The height of the Barcode Image generated; must be greater than 0</param>
        /// <param name="eciMode">
        /// Can be set to choose what character encoding to use when writing a barcode.
        /// It is highly recommended not to change the default ECI Mode
        /// </param>
        /// <returns>BarcodeResult containing the encoded image</returns>
        internal static GeneratedBarcode DataMatrixGeneration(
            string value,
            byte[] binaryData = null,
            DataMatrixShape shape = default,
            int width = default,
            int height = default,
            EciMode? eciMode = default
        )
        {
            // Every Data Matrix overload ends up here. The encoding is fixed to DataMatrix,
            // whatever the caller's other options are.
            var drawOption = new StandardDataMatrixProperties
            {
                Value = value,
                Encoding = BarcodeEncoding.DataMatrix,
                BinaryData = binaryData,
                BarcodeWidth = width,
                BarcodeHeight = height,
                DataMatrixShape = shape,
                EciMode = eciMode
            };
            // This must run after BarcodeWidth and BarcodeHeight are set, because it derives
            // ImageWidth and ImageHeight from them. Without it the image size would stay at the
            // 250 defaults.
            drawOption.UpdateHeightWidth_IfRequired();
            // GeneratedBarcode receives the fully prepared properties. Nothing in this method
            // validates the input or rejects a null value.
            return new GeneratedBarcode(drawOption);
        }
    }
}
