/*
 * Lists every bucket of the account and every object in the fixed bucket, and uploads a chosen
 * file under a "sex/" key. Page_Load creates the client and binds both grids on every request,
 * postbacks included, so Button1_Click can reuse ossClient. The click handler runs after
 * Page_Load, so the grids show the listing from before the upload. The handler then answers with
 * an img tag that points at a signed or public URL, chosen from the bucket ACL.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aliyun.OpenServices.OpenStorageService;

namespace Oss
{
    public class Upload_file : System.Web.UI.Page
    {
        //bucket 名，必须以字幕或者数组开头，5-128个字符
        private string bucketName = "hd3p";
        OssClient ossClient;

        protected GridView GridView1;
        protected GridView GridView2;
        protected FileUpload FileUpload1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string accessKeyId = "YOUR_ACCESS_KEY_ID";
            string accessKeySecret = "YOUR_ACCESS_KEY_SECRET";



            //实例化OSS类
            ossClient = new OssClient(accessKeyId, accessKeySecret);


            //获取所有bucket名列表
            var buckets = ossClient.ListBuckets();
            GridView1.DataSource = buckets;
            //根据bucket名获取文件列表
            ObjectListing objectListing = ossClient.ListObjects(bucketName);
            GridView2.DataSource = objectListing.ObjectSummaries;

            this.Page.DataBind();
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // An empty FileName means no file was chosen, so nothing is uploaded.
            if (string.IsNullOrEmpty(FileUpload1.FileName))
            {
                return;
            }

            //设定文件的头信息
            ObjectMetadata metadata = new ObjectMetadata();

            //设定对象类型
            metadata.ContentType = "image/jpeg";

            //文件名前缀
            string objectName = "sex/" + GetLeafName(FileUpload1.FileName);
          
            //上传
            ossClient.PutObject(bucketName, objectName, FileUpload1.PostedFile.InputStream, metadata);

            //获取文件
            OssObject ossObject = ossClient.GetObject(bucketName, objectName);
            ossObject.Content.Close();

            //判断是否公开读取，不公开的读取私有地址
            AccessControlList acl = ossClient.GetBucketAcl(bucketName);
            string uri = string.Empty;
            if (!acl.Grants.Any())
            {
                uri = ossClient.GeneratePresignedUri(bucketName, objectName, DateTime.Now.AddMinutes(5.0)).AbsoluteUri;
            }
            else
            {
                uri = string.Format("http://{0}.oss.aliyuncs.com/{1}", bucketName, objectName);
            }

            // The URI is attribute-encoded, so a & in a signed URL becomes &amp; inside src.
            Response.Write(string.Format("<img src=\"{0}\">", HttpUtility.HtmlAttributeEncode(uri)));
        }

        private static string GetLeafName(string fileName)
        {
            // Cuts after the last / or \, so "C:\img\a.jpg" gives "a.jpg". A name with neither is
            // kept whole.
            int index = fileName.LastIndexOfAny(new[] { '/', '\\' });
            return index >= 0 ? fileName.Substring(index + 1) : fileName;
        }
     
    }
}
