/*
 * Holds an ad width and height in dp and converts them into a Java ADSize object for Android ad
 * calls.
 */
using UnityEngine;


namespace Tencent.GDT {
    public class AdSize
    {

        /// <summary>
        /// Negative values mark special sizes rather than lengths; GetAndroidAdSize passes them to
        /// the Java object unchanged, for example width -1 for full width.
        /// </summary>
        public static readonly int FULL_WIDTH = -1;

        /** 高度设置为自定义高度 */
        public static readonly int AUTO_HEIGHT = -2;

        /** GDT.E.ads.nativ.ADSize 的宽，单位为 dp。 */
        public int width;

        /** GDT.E.ads.nativ.ADSize 的高，单位为 dp。 */
        public int height;

        public AdSize(int width, int height)
        {
            this.height = height;
            this.width = width;
        }

        internal AndroidJavaObject GetAndroidAdSize()
        {
            return new AndroidJavaObject("com.qq.e.ads.nativ.ADSize", width, height);
        }

        public int GetHeight()
        {
            return height;
        }

        public int GetWidth()
        {
            return width;
        }

    }
}
