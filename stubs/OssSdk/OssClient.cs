// Stand-in for the OSS SDK (namespace Aliyun.OpenServices.OpenStorageService), with only the members
// that the upload site calls, working on a local store: the folder that the environment variable
// OSS_STORE names holds a folder for each bucket and a file for each object. .meta/<bucket>/<key>
// keeps an object's content type, and a file .meta/<bucket>.public-read marks a bucket public.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Aliyun.OpenServices.OpenStorageService
{
    public class OssClient
    {
        private readonly string root = Environment.GetEnvironmentVariable("OSS_STORE");
        private readonly string accessKeyId;
        private readonly string accessKeySecret;

        /// <summary>
        /// Any keys are accepted and serve only to sign presigned addresses, unlike the service,
        /// which rejects calls made with wrong keys.
        /// </summary>
        public OssClient(string accessKeyId, string accessKeySecret)
        {
            this.accessKeyId = accessKeyId;
            this.accessKeySecret = accessKeySecret;
        }

        public IEnumerable<Bucket> ListBuckets()
        {
            return Directory.GetDirectories(root).Select(Path.GetFileName).Where(name => !name.StartsWith("."))
                .OrderBy(name => name).Select(name => new Bucket { Name = name }).ToList();
        }

        /// <summary>
        /// Every object comes back in one call, unlike OSS, which by default returns at most 100
        /// keys per listing and marks the rest as truncated.
        /// </summary>
        public ObjectListing ListObjects(string bucketName)
        {
            string folder = Path.Combine(root, bucketName);
            var summaries = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(file => new OssObjectSummary { Key = file.Substring(folder.Length + 1), Size = new FileInfo(file).Length });
            return new ObjectListing { ObjectSummaries = summaries.OrderBy(summary => summary.Key).ToList() };
        }

        public PutObjectResult PutObject(string bucketName, string key, Stream content, ObjectMetadata metadata)
        {
            // A missing bucket, or a missing object in GetObject, raises a plain .NET exception
            // here, where the SDK raises OssException with the service's error code.
            if (!Directory.Exists(Path.Combine(root, bucketName)))
                throw new InvalidOperationException("NoSuchBucket: " + bucketName);
            string path = Path.Combine(root, bucketName, key), meta = Path.Combine(root, ".meta", bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Directory.CreateDirectory(Path.GetDirectoryName(meta));
            using (FileStream file = File.Create(path))
                content.CopyTo(file);
            File.WriteAllText(meta, metadata.ContentType ?? "");
            return new PutObjectResult();
        }

        public OssObject GetObject(string bucketName, string key)
        {
            string meta = Path.Combine(root, ".meta", bucketName, key);
            return new OssObject
            {
                Key = key,
                Content = new MemoryStream(File.ReadAllBytes(Path.Combine(root, bucketName, key))),
                Metadata = new ObjectMetadata { ContentType = File.Exists(meta) ? File.ReadAllText(meta) : null }
            };
        }

        public AccessControlList GetBucketAcl(string bucketName)
        {
            var acl = new AccessControlList { Grants = new List<Grant>() };
            if (File.Exists(Path.Combine(root, ".meta", bucketName + ".public-read")))
                acl.Grants.Add(new Grant { Grantee = "AllUsers", Permission = "Read" });
            return acl;
        }

        public Uri GeneratePresignedUri(string bucketName, string key, DateTime expiration)
        {
            long expires = (long)(expiration.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            string resource = "/" + bucketName + "/" + key;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(accessKeySecret)))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("GET\n\n\n" + expires + "\n" + resource)));
                return new Uri("http://oss.aliyuncs.com" + resource + "?OSSAccessKeyId=" + Uri.EscapeDataString(accessKeyId)
                    + "&Expires=" + expires + "&Signature=" + Uri.EscapeDataString(signature));
            }
        }
    }

    public class Bucket
    {
        public string Name { get; set; }
    }

    public class ObjectListing
    {
        public IEnumerable<OssObjectSummary> ObjectSummaries { get; set; }
    }

    public class OssObjectSummary
    {
        public string Key { get; set; }
        public long Size { get; set; }
    }

    public class ObjectMetadata
    {
        public string ContentType { get; set; }
    }

    public class PutObjectResult
    {
    }

    public class OssObject
    {
        public string Key { get; set; }
        public Stream Content { get; set; }
        public ObjectMetadata Metadata { get; set; }
    }

    public class AccessControlList
    {
        public IList<Grant> Grants { get; set; }
    }

    public class Grant
    {
        public string Grantee { get; set; }
        public string Permission { get; set; }
    }
}
