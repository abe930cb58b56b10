using jalrofen.app;
using jalrofen.model;
using jalrofen.system;
using jalrofen.system.data;
using jalrofen.system.disk;
using jalrofen.util.hashing;
using ixsavo.local_store;
using ixsavo.model;
using ixsavo.system.app;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ixsavo.local_store.Library;

namespace jalrofen.core.app
{
    // This service writes to the document store, either locally or remotely. the store is keyed on object id and revision number.
    // it writes the object, it updates the 'head' (the latest revision for an object, keyed on just the object id), and it writes the object as 'latest'
    // where 'latest' is just the most recent revision of a series of revisions, also keyed on the just the object id.
    internal class AppPersistenceService : PersistenceService {

        // The 'latest' store is keyed on just an id; it allows a more performant way to get the latest revision of
        // an object than scanning the revisions store or using the indexes and sorting.
        public const string headStore = "local-store/1";

        // The revisions store is keyed on an id and a revision
        public const string revisionStore = "local-store/2";

        public const string deletedHeadStore = "local-store/1.deleted";

        private string bucket;

        private string endpoint;

        private readonly QueuingCallbackThrottle executorQueue = new QueuingCallbackThrottle("localPersistence");

        private class LegacyDeletableObject : PersistedModel {
            public bool isDeleted { get; set; }
            public string version { get; set; }
            public string id { get; set; }
            public string revision { get; set; }
            public string previous { get; set; }
            public long createdOn { get; set; }
            public long updatedOn { get; set; }
        }

        public static string documentsDirectory => dc.io.support.SystemDirectories.documentsDirectory();

        public void configure(in string endpoint, in string bucket) {
            this.bucket = bucket;
            this.endpoint = endpoint;
        }

        public void storeObject(user_context context, string collection, PersistedModel obj, bool storeRemotely, bool writeRevision) {
            this.executorQueue.enqueue(() => ThreadPool.QueueUserWorkItem(_ => {
                storeObject(context, collection, obj, storeRemotely, writeRevision, true, writeRevision);
            }));
        }

        public void deleteObject(user_context context, string collection, string id) {
            PersistedModel obj = PersistenceLayer.GetObjectById(context, typeof(PersistedModel), id);
            string data = PersistenceLayer.Serialize(obj);

            string revisionKey = $"{collection}/{id}/{obj.revision}";

            void offthread() {
                LocalStore store = PersistenceLayer.getStore(deletedHeadStore);
                store.put(Encoding.utf8.encode(data), $"{collection}/{id}", DeleteMode.overwrite);
                writeStringToFile(revisionStore, revisionKey, data, false);
                PersistenceLayer.getStore(headStore).delete($"{collection}/{id}");
            }

            this.executorQueue.enqueue(() => ThreadPool.QueueUserWorkItem(_ => offthread()));
        }

        private void storeObject(user_context context, string collection, PersistedModel obj, bool storeRemotely, bool writeRevision, bool writeHead, bool writeLatest) {
            string data = PersistenceLayer.Serialize(obj);

            string revisionKey = $"{collection}/{obj._Id}/{obj.revision}";

            void offthread() {
                writeStringToFile(revisionStore, revisionKey, data, obj.compressed);

                if (writeLatest) {
                    writeStringToFile(headStore, $"{collection}/{obj._Id}", data, obj.compressed);
                }
            }

            this.executorQueue.enqueue(() => ThreadPool.QueueUserWorkItem(_ => offthread()));
        }

        private void writeStringToFile(in string store, in string relPath, in string data, bool compressed) {
            writeString($"{documentsDirectory}/{bucket}/{store}/{relPath}", data, compressed);
        }

        private static void writeString(string path, string data, bool compressed) {
            string containingDirectory = path[..path.LastIndexOf("/", StringComparison.Ordinal)];

            if (!Directory.Exists(containingDirectory)) {
                Directory.CreateDirectory(containingDirectory);
            }

            SystemFiles.writeStringToFile(path, data, compressed);
        }

        public void migrateLegacyDeletedObjects(user_context context, string collection) {
            List<LegacyDeletableObject> objects = PersistenceLayer.GetAllObjects(context, typeof(LegacyDeletableObject), "isDeleted", true).OfType<LegacyDeletableObject>().ToList();
            objects.ForEach(a => {
                moveHeadToDeletedStore(context, collection, a._Id);
            });
        }

        private void moveHeadToDeletedStore(user_context context, string collection, string id) {
            string srcPath = $"{documentsDirectory}/{bucket}/{headStore}/{collection}/{id}";
            string dstPath = $"{documentsDirectory}/{bucket}/{deletedHeadStore}/{collection}/{id}";
            void offthread() {
                SystemFiles.fileWrite(dstPath, SystemFiles.fileRead(srcPath));
                SystemFiles.fileDelete(srcPath);
            }

            this.executorQueue.enqueue(() => ThreadPool.QueueUserWorkItem(_ => offthread()));
        }
    }
}
