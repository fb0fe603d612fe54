// 替身（stub）：厂商的授权检查库 ZalreNex.License.Core 无法获得，这里只是让程序能编译运行的替身。
// 它没有任何授权数据，总是拒绝：状态 0，并返回"未授权"的提示。
namespace ZalreNex.License.Core.Helper
{
    /// <summary>
    /// 授权检查（替身，总是拒绝）
    /// </summary>
    public class LicenseCheckHelper
    {
        /// <summary>
        /// 检查软件授权
        /// </summary>
        /// <param name="iStatus">授权状态，0 为未授权</param>
        /// <param name="strDecrypteds">解密出的授权内容</param>
        /// <param name="productName">软件名称</param>
        /// <returns>提示信息</returns>
        public string CheckLicense(ref int iStatus, ref string[] strDecrypteds, string productName, string param1, string param2)
        {
            iStatus = 0;
            strDecrypteds = null;
            return "未找到" + productName + "的授权，软件未授权！";
        }
    }
}
