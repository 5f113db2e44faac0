/*
 * Holds the settings for signing with a key kept on a PKCS#11 token, and defines the steps a
 * concrete signer must supply. The constructor stores the library path, PIN, token label and
 * container name, then calls vlvklf at once. A subclass therefore opens its token while the base
 * constructor is still running, before its own constructor body. Subclasses fill the certificate
 * and the protected-set properties during vlvklf. They sign through vlvkli, which returns
 * signature bytes, and through vlvklj, which writes them into a range of a caller's buffer;
 * Dispose hands cleanup to vlvklg.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using Net.Pkcs11Interop.Common;
using System;
using Net.Pkcs11Interop.LowLevelAPI41;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Utilities.Encoders;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security.Certificates;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms.Selectors;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509.Store;
using Org.BouncyCastle.Asn1.X509;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// 签名基类
    /// </summary>
    internal abstract class cntifw : cntifx, IDisposable
    {
        ///<summary>
        ///PKCS#11库路径
        ///</summary>
        private string huuovs;
        ///<summary>
        ///用户PIN
        ///</summary>
        private string huuovt;
        ///<summary>
        ///令牌标签
        ///</summary>
        private string huuovu;
        ///<summary>
        ///签名证书
        ///</summary>
        private Org.BouncyCastle.X509.X509Certificate huuovv;
        private string huuovw;
        private string huuovx;
        /// <summary>
        /// Backs ttynyi. cntifz sets it in vlvklf and uses it as the exact byte length vlvkld pads
        /// each CMS blob to, so a CMS larger than this value makes that copy throw.
        /// </summary>
        private int huuovy;
        ///<summary>
        ///数字签名的容器名称
        ///</summary>
        private string huuovz;
        /// <summary>
        /// Backs ttynyk. It stays false until a subclass's vlvklf finishes, and cntifz's vlvklh and
        /// vlvkli throw InvalidOperationException while it is false.
        /// </summary>
        private bool huuowa;

        ///<summary>
        ///初始化
        ///</summary>
        protected abstract void vlvklf();

        ///<summary>
        ///销毁
        ///</summary>
        protected abstract void vlvklg();

        /// <summary>
        /// 获取签名证书
        /// </summary>
        /// <returns>签名证书</returns>
        public abstract System.Security.Cryptography.X509Certificates.X509Certificate2 vlvklh();

        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="xwehxb">数据</param>
        /// <returns>签名</returns>
        public abstract byte[] vlvkli(byte[] xwehxb);

        /// <summary>
        /// 签名并写入缓冲区
        /// </summary>
        /// <param name="xwehxb">目标缓冲区</param>
        /// <param name="xwehxc">数据</param>
        /// <param name="xwehxd">结束位置</param>
        /// <param name="xwehxe">起始位置</param>
        /// <returns>成功返回True，失败返回False</returns>
        public abstract bool vlvklj(byte[] xwehxb, byte[] xwehxc, int xwehxd, int xwehxe);
        ///<summary>
        ///获取或设置PKCS#11库路径
        ///</summary>
        public string ttynyc
        {
            get { return huuovs; }
            set { huuovs = value; }
        }
        ///<summary>
        ///获取或设置用户PIN
        ///</summary>
        public string ttynyd
        {
            get { return huuovt; }
            set { huuovt = value; }
        }
        ///<summary>
        ///获取或设置令牌标签
        ///</summary>
        public string ttynye
        {
            get { return huuovu; }
            set { huuovu = value; }
        }
        ///<summary>
        ///获取或设置签名证书
        ///</summary>
        public Org.BouncyCastle.X509.X509Certificate ttynyf
        {
            get { return huuovv; }
            protected set { huuovv = value; }
        }
        public string ttynyg
        {
            get { return huuovw; }
            protected set { huuovw = value; }
        }
        public string ttynyh
        {
            get { return huuovx; }
            protected set { huuovx = value; }
        }
        public int ttynyi
        {
            get { return huuovy; }
            protected set { huuovy = value; }
        }
        ///<summary>
        ///数字签名的容器名称
        ///</summary>
        public string ttynyj
        {
            get { return huuovz; }
            set { huuovz = value; }
        }
        ///<summary>
        ///可用状态（外部）
        ///</summary>
        public bool ttynyk
        {
            get { return huuowa; }
            protected set { huuowa = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="xwehxb">PKCS#11库路径</param>
        /// <param name="xwehxc">用户PIN</param>
        /// <param name="xwehxd">令牌标签</param>
        /// <param name="xwehxe">容器名称</param>
        protected cntifw(string xwehxb, string xwehxc, string xwehxd, string xwehxe = null)
        {
            // 赋值
            this.ttynyc = xwehxb;
            this.ttynyd = xwehxc;
            this.ttynye = xwehxd;
            // Without a container name, a cntiij string plus a fresh GUID is used, so two signers
            // built without one never share a name. All four values must be assigned before vlvklf
            // below, which runs before any derived constructor body, such as cntifz's choice of
            // mechanism.
            this.ttynyj = xwehxe ?? cntiij.hvdwhf(11072) + Guid.NewGuid().ToString();

            // 初始化
            this.vlvklf();
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void Dispose()
        {
            // Releasing the token is left entirely to the subclass's vlvklg; the base class itself
            // holds only managed strings, a certificate and plain values.
            this.vlvklg();
        }
    }
}
