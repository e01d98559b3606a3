using System;
using System.Reflection;

namespace DvS
{
    public static class ExtentionMethods
    {
        /// <summary>
        /// Converts Radians to Degrees.
        /// </summary>
        /// <param name="rad">Radians to convert.</param>
        /// <returns>Float in degrees.</returns>
        public static float RadianToDegree(this float rad) {
            // 180/π ≈ 57.2958, so 1.5708 rad gives about 90.
            return rad * (180.0f / (float)Math.PI);
        }

        /// <summary>
        /// Converts Degrees to Radians.
        /// </summary>
        /// <param name="deg">Degrees to convert.</param>
        /// <returns>Float in radians.</returns>
        public static float DegreeToRadian(this float deg) {
            // π/180 ≈ 0.01745, so 90 degrees gives about 1.5708.
            return deg * ((float)Math.PI / 180.0f);
        }

        /// <summary>
        /// Finds the chained Enum Values of an Enum type.
        /// </summary>
        /// <param name="enumType">The Enum class.</param>
        /// <returns>Returns a list of the enum types. (mostly just the object in it's most generic form.)</returns>
        public static Enum[] GetEnumValues(Type enumType) {
            // Only types whose direct base is System.Enum pass. A null type throws when BaseType
            // is read.
            if (enumType.BaseType != typeof(Enum))
                throw new Exception("Given type is not an Enum type");

            // Enum members are the public static fields. Aliases sharing a value each appear as
            // their own entry.
            FieldInfo[] fields = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);
            Enum[] returnedEnum = new Enum[fields.Length];

            for (int i = 0; i < returnedEnum.Length; i++)
                returnedEnum[i] = (Enum)fields[i].GetValue(null);

            return returnedEnum;
        }
    }
}
