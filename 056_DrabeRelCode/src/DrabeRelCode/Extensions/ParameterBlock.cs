/*
 * Groups numeric inputs into one mutable object: a jagged array holding three float arrays, plus
 * nine float and three int fields, filled by the full constructor or left at defaults by the empty
 * one.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class ParameterBlock {

        /// <summary>
        /// Its length and the slots holding the three inputs come from wcrmye.sqfrgc, and any slot
        /// not assigned stays null.
        /// </summary>
        internal float [] [] Arrays;

        internal float Float1;

        internal float Float2;

        internal float Float3;

        internal int Int1;

        internal int Int2;

        internal int Int3;

        internal float Float4;

        internal float Float5;

        internal float Float6;

        internal float Float7;

        internal float Float8;

        internal float Float9;

        /// <summary>
        /// Leaves Arrays null and every number zero.
        /// </summary>
        public ParameterBlock() {}

        public ParameterBlock(float [] firstArray, float [] secondArray, float [] thirdArray, float float1, float float2, float float3, int int1, int int2, int int3, float float4, float float5, float float6, float float7, float float8, float float9) {
            // The constructor's parameters map to fields of the same number, whatever order the
            // assignments below run in.
            float [] [] arrays = new float[wcrmye.sqfrgc(20)][];
            arrays[wcrmye.sqfrgc(3)] = firstArray;
            arrays[wcrmye.sqfrgc(2)] = secondArray;
            arrays[wcrmye.sqfrgc(9)] = thirdArray;
            Arrays = arrays;
            Float9 = float9;
            Float5 = float5;
            Int1 = int1;
            Int3 = int3;
            Float1 = float1;
            Float2 = float2;
            Float6 = float6;
            Float8 = float8;
            Float4 = float4;
            Float7 = float7;
            Float3 = float3;
            Int2 = int2;
        } } }
