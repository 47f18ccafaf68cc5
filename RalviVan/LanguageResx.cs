using System.Collections.Generic;

namespace RalviVan
{
    /// <summary>
    /// Interface texts in Chinese and English; the language follows the system UI language.
    /// </summary>
    public class LanguageResx
    {
        public enum Language
        {
            CN,
            EN
        }

        private static Language m_language = Language.EN;

        /// <summary>
        /// Each key holds its Chinese text first and its English text second.
        /// </summary>
        private static Dictionary<string, string[]> m_resx = new Dictionary<string, string[]>
        {
            { "ProduceName", new[] { "RalviVan", "RalviVan" } },
            { "ok", new[] { "确定", "OK" } },
            { "cancel", new[] { "取消", "Cancel" } },
            { "save", new[] { "保存", "Save" } },
            { "set", new[] { "设置", "Settings" } },
            { "unlock", new[] { "解锁", "Unlock" } },
            { "note1", new[] { "请牢记密码，忘记密码将无法访问盘中数据", "Remember the password: without it the data cannot be read" } },
            { "modeTip1", new[] { "安全模式", "Security mode" } },
            { "PasswordRule", new[] { "4-12位字母或数字", "4-12 letters or digits" } },
            { "pswTip1", new[] { "请输入密码解锁", "Enter the password to unlock" } },
            { "pswTip2", new[] { "请再次输入密码", "Enter the password again" } },
            { "pswTip3", new[] { "密码错误", "Wrong password" } },
            { "pswTip4", new[] { "两次输入的密码不一致", "The passwords do not match" } },
            { "pswTip5", new[] { "设置密码", "Set a password" } },
            { "pswTip6", new[] { "当前密码", "Current password" } },
            { "pswTip7", new[] { "请输入当前密码", "Enter the current password" } },
            { "pswTip8", new[] { "新密码", "New password" } },
            { "pswTip9", new[] { "确认密码", "Confirm password" } },
            { "pswTip10", new[] { "请输入密码以关闭安全模式", "Enter the password to turn security mode off" } },
            { "pswTip11", new[] { "请再次输入新密码", "Enter the new password again" } },
            { "pswTip12", new[] { "修改密码", "Change password" } },
            { "pswTip13", new[] { "密码修改失败", "The password could not be changed" } },
            { "pswTip14", new[] { "当前密码错误", "The current password is wrong" } },
            { "pswTip15", new[] { "密码格式错误", "Wrong password format" } },
            { "encryptTip1", new[] { "开启安全模式失败", "Security mode could not be turned on" } },
            { "encryptTip2", new[] { "安全模式已启用", "Security mode is on" } },
            { "encryptTip3", new[] { "安全模式未启用", "Security mode is off" } },
            { "encryptTip4", new[] { "关闭安全模式失败", "Security mode could not be turned off" } },
            { "sizeTip1", new[] { "总容量", "Total" } },
            { "sizeTip2", new[] { "已用", "used" } },
            { "sizeTip3", new[] { "可用", "Free" } },
            { "sizeTip4", new[] { "容量获取失败，请刷新", "The capacity could not be read, please refresh" } },
            { "sizeTip5", new[] { "GB", "GB" } },
            { "nodeviceTip1", new[] { "未检测到设备", "No drive found" } },
            { "nodeviceTip2", new[] { "请插入移动硬盘", "Please plug in the drive" } },
            { "nodeviceTip3", new[] { "未插入盘", "No drive" } },
            { "SetPartTip13", new[] { "设置分区后盘中原有数据将全部被清除，请先备份重要数据以免造成数据丢失", "Setting the partitions erases all the data stored on the drive right now, so please first back up the files you do not want to lose." } },
            { "updateTip1", new[] { "软件更新", "Software update" } },
            { "updateTip2", new[] { "当前版本：", "Current version: " } },
            { "updateTip3", new[] { "正在检查更新...", "Checking for updates..." } },
            { "updateTip4", new[] { "已是最新版本", "This is the newest version" } },
            { "updateTip5", new[] { "发现新版本：", "New version: " } },
            { "updateTip6", new[] { "立即更新", "Update now" } },
            { "updateTip7", new[] { "网络连接失败，请检查网络", "No network connection, please check the network" } },
            { "updateTip8", new[] { "下载失败", "The download failed" } },
            { "UpdateingAf", new[] { "正在更新...", "Updating..." } },
            { "currentAf", new[] { "当前版本", "Current version" } },
            { "openexeAf", new[] { "立即体验", "Start now" } },
            { "updatetipstitleAf", new[] { "软件更新", "Software update" } },
            { "updatefailedAf", new[] { "未找到更新程序，更新失败", "No installer was found, the update failed" } },
        };

        /// <summary>
        /// Chinese for the UI languages 2052 and 1028, English for any other.
        /// </summary>
        public static void SetDefaultLanguage()
        {
            m_language = DataInfoManager.isChinese() ? Language.CN : Language.EN;
        }

        public static Language GetLanguage()
        {
            return m_language;
        }

        /// <summary>
        /// An unknown key comes back as "".
        /// </summary>
        public static string GetLanResx(string key)
        {
            string[] texts;
            if (!m_resx.TryGetValue(key, out texts))
            {
                return "";
            }
            return texts[m_language == Language.CN ? 0 : 1];
        }
    }
}
