/*
 * Stores a file posted as "Filedata" in the fixed bucket under a "pic/" key and writes back where
 * it can be read. ProcessRequest builds a new client on each request, uploads with a fixed
 * image/jpeg type, and then reads the bucket ACL to choose a signed or plain URL. If the request
 * has no such field, nothing is written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Aliyun.OpenServices.OpenStorageService;

namespace Oss
{
    public class UploadHandler : IHttpHandler
    {
        //bucket 名，必须以字幕或者数组开头，5-128个字符
        private string bucketName = "hd3p";
        OssClient ossClient;


        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/json;charset=UTF-8";


            HttpPostedFile fileData = context.Request.Files["Filedata"];
            if (fileData != null)
            {
                
                string accessKeyId = "YOUR_ACCESS_KEY_ID";
                string accessKeySecret = "YOUR_ACCESS_KEY_SECRET";
                


                //实例化OSS类
                 ossClient = new OssClient(accessKeyId, accessKeySecret);
                ObjectMetadata metadata = new ObjectMetadata();

                //设定对象类型
                metadata.ContentType = "image/jpeg";

                //文件名前缀
                string objectName = "pic/" + GetLeafName(fileData.FileName);

                //上传
                ossClient.PutObject(bucketName, objectName, fileData.InputStream, metadata);

                //判断是否公开读取，不公开的读取私有地址
                AccessControlList acl = ossClient.GetBucketAcl(bucketName);
                string uri = string.Empty;
                // An ACL with no grants is treated as private, so the handler issues a signed URL
                // that is valid for five minutes from server local time. Any grant gives the
                // unsigned address.
                if (!acl.Grants.Any())
                {
                    uri = ossClient.GeneratePresignedUri(bucketName, objectName, DateTime.Now.AddMinutes(5.0)).AbsoluteUri;
                }
                else
                {
                    uri = string.Format("http://{0}.oss.aliyuncs.com/{1}", bucketName, objectName);
                }
                // The same URI fills the first three fields, so a file named a.jpg returns
                // uri|uri|uri|pic/a.jpg.
                context.Response.Write(String.Format("{0}|{1}|{2}|{3}", uri, uri, uri,objectName));
            }
        }

        private static string GetLeafName(string fileName)
        {
            int index = fileName.LastIndexOfAny(new[] { '/', '\\' });
            return index >= 0 ? fileName.Substring(index + 1) : fileName;
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
