namespace com.oblavel.constellation.offline.license.tool.utilities
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// This is a simple helper method to use the same technique for generating
        /// hash codes as suggested in Item 9 in the book "Effective Java" by
        /// Joshua Bloch.
        /// See also: http://stackoverflow.com/a/263416
        /// </summary>
        public static int HashFields(this object obj, params object[] fields)
        {
            // Seed and multiplier are fixed constants, so two objects with equal fields in the
            // same order always hash equally.
            int hash = -1817952719;
            // unchecked lets the multiply wrap on overflow instead of throwing in checked builds.
            unchecked
            {
                foreach (var field in fields)
                {
                    // Order matters: swapping two fields generally changes the hash.
                    hash = -1521134295 * hash + HashField(field);
                }
                return hash;
            }
        }

        private static int HashField(object field)
        {
            // Null fields contribute 0, so a null and a field whose hash is 0 are
            // indistinguishable.
            if (field == null)
            {
                return 0;
            }

            return field.GetHashCode();
        }
    }

}
