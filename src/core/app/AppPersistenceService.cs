/*
 * Persists models as serialized strings in files under the documents directory, inside a bucket
 * folder. There are three stores: a head store keyed by collection/id, a revision store keyed by
 * collection/id/revision, and a deleted-heads store. Reads run on the caller's thread after
 * waiting for the last queued write. Each write is captured in a closure and handed to one named
 * throttle queue. While a transaction is open, writes are held back instead and queued as one
 * batch when the outermost transaction ends. The three file IO helpers wrap this service for the
 * design, cross-section and user-units collections.
 */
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
using System.Threading.Tasks;
using ixsavo.local_store.Library;
using ixsavo.model.design;
using ixsavo.persistence;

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

        /// <summary>
        /// Holds the last head of each deleted object, under the same collection/id key it had in
        /// the head store, so it drops out of the head listing without being discarded.
        /// </summary>
        public const string deletedHeadStore = "local-store/1.deleted";

        /// <summary>
        /// Folder name under the documents directory that every store path built here includes;
        /// configure sets it.
        /// </summary>
        private string bucket;

        private string endpoint;

        /// <summary>
        /// Runs queued writes off the calling thread; each enqueue returns a Task that is kept in
        /// pending so reads can wait on it.
        /// </summary>
        private readonly QueuingCallbackThrottle executorQueue = new QueuingCallbackThrottle("localPersistence");

        // The last write queued; reads wait for it, so they see what was stored before them.
        private Task pending = Task.CompletedTask;

        // Writes made inside a transaction, queued together when the outermost transaction ends.
        private readonly List<Action> transactionWrites = new List<Action>();
        /// <summary>
        /// Count of begin_transaction calls not yet matched by end_transaction; while above zero,
        /// queueWrite buffers writes instead of enqueueing them. Guarded by the lock on
        /// transactionWrites.
        /// </summary>
        private int transactionDepth;

        /// <summary>
        /// Collection names form the first key segment, e.g. a design with id abc at revision 3 is
        /// stored as design/abc/3 in the revision store and design/abc in the head store.
        /// </summary>
        public const string designCollection = "design";
        public const string sectionCollection = "cross-section";
        public const string userUnitsCollection = "user-units";

        public PersistedFileIO<BeamAnalysisModel> ModelFileIO { get; }
        public PersistedFileIO<PersistedCrossSectionModel> SectionFileIO { get; }
        public PersistedFileIO<PersistedUserUnitsModel> UserUnitsFileIO { get; }

        public AppPersistenceService() {
            // Each file IO gets this service, its collection name and a loader that reads the
            // current head by id, with a default context and no revision.
            ModelFileIO = new PersistedFileIO<BeamAnalysisModel>(this, designCollection, id => loadObject<BeamAnalysisFile>(default, designCollection, id, null));
            SectionFileIO = new PersistedFileIO<PersistedCrossSectionModel>(this, sectionCollection, id => loadObject<PersistedCrossSectionModel>(default, sectionCollection, id, null));
            UserUnitsFileIO = new PersistedFileIO<PersistedUserUnitsModel>(this, userUnitsCollection, id => loadObject<PersistedUserUnitsModel>(default, userUnitsCollection, id, null));
        }

        /// <summary>
        /// Shape of older records that marked deletion with an isDeleted flag; JsonExtensionData
        /// gathers any other JSON properties so they are written back when the record is serialized
        /// again.
        /// </summary>
        internal class LegacyDeletableObject : PersistedModel {
            public bool isDeleted { get; set; }
            public string version { get; set; }
            public string id { get; set; }
            public string revision { get; set; }
            public string previous { get; set; }
            public long createdOn { get; set; }
            public long updatedOn { get; set; }
            /// <summary>
            /// Mirrors id and is kept out of the JSON so the id is not written twice.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            public string _Id => id;
            [Newtonsoft.Json.JsonExtensionData]
            public IDictionary<string, Newtonsoft.Json.Linq.JToken> others { get; set; }
        }

        /// <summary>
        /// Root of all store paths; it is evaluated on every access.
        /// </summary>
        public static string documentsDirectory => dc.io.support.SystemDirectories.documentsDirectory();

        /// <summary>
        /// Sets the bucket that writeStringToFile and moveHeadToDeletedStore put in every path, and
        /// points PersistenceLayer.directory at the same documents/bucket folder; call it before
        /// storing or loading.
        /// </summary>
        public void configure(in string endpoint, in string bucket) {
            this.bucket = bucket;
            this.endpoint = endpoint;
            PersistenceLayer.directory = $"{documentsDirectory}/{bucket}";
        }

        /// <summary>
        /// Always passes true for writeHead and writeLatest, so the head file is written on every
        /// call; only the revision write is optional.
        /// </summary>
        public void storeObject(user_context context, string collection, PersistedModel obj, bool storeRemotely, bool writeRevision) {
            storeObject(context, collection, obj, storeRemotely, writeRevision, true, true);
        }

        /// <summary>
        /// Waits for queued writes so it reads the current head, then serializes that head on the
        /// calling thread. The queued write copies it to the deleted-heads store and writes it
        /// under its own revision. The head is removed only after both copies are written.
        /// </summary>
        public void deleteObject(user_context context, string collection, string id) {
            pending.Wait();
            PersistedModel obj = PersistenceLayer.GetObjectById(context, typeof(PersistedModel), $"{collection}/{id}");
            string data = PersistenceLayer.Serialize(obj);

            string revisionKey = $"{collection}/{id}/{obj.revision}";

            void offthread() {
                LocalStore store = PersistenceLayer.getStore(deletedHeadStore);
                store.put(Encoding.utf8.encode(data), $"{collection}/{id}", DeleteMode.overwrite);
                writeStringToFile(revisionStore, revisionKey, data, false);
                PersistenceLayer.getStore(headStore).delete($"{collection}/{id}");
            }

            queueWrite(offthread);
        }

        /// <summary>
        /// Without a revision, reads the head entry collection/id; with one, reads
        /// collection/id/revision from the revision store. Returns null when there is no entry.
        /// Writes still buffered in an open transaction are not queued yet, so a load inside that
        /// transaction does not see them.
        /// </summary>
        public T loadObject<T>(user_context context, string collection, string id, string maybeRevision) where T : class, PersistedModel {
            pending.Wait();
            string data = maybeRevision == null
                ? PersistenceLayer.getStore(headStore).get($"{collection}/{id}")
                : PersistenceLayer.getStore(revisionStore).get($"{collection}/{id}/{maybeRevision}");
            return data == null ? null : PersistenceLayer.Deserialize<T>(data);
        }

        public T[] loadAllObjects<T>(user_context context, string collection) where T : class, PersistedModel {
            // Keeps the listing order; a head that disappears between listing and loading comes
            // back as a null element.
            return listAllKeysSortedByTime(context, collection).Select(id => loadObject<T>(context, collection, id, null)).ToArray();
        }

        // The ids of the heads of the collection, the latest written first.
        public string[] listAllKeysSortedByTime(user_context context, string collection) {
            pending.Wait();
            // Uses the file names under the collection folder of the head store as ids, in the
            // order files returns them.
            return PersistenceLayer.getStore(headStore).files(collection).Select(file => file.Name).ToArray();
        }

        // Makes the revision the head (and latest) of the object.
        public T setHead<T>(user_context context, string collection, string id, string revision, bool storeRemotely) where T : class, PersistedModel {
            // Rewrites the requested revision as the head without writing a new revision file.
            // Returns null and writes nothing when that revision is missing.
            T obj = loadObject<T>(context, collection, id, revision);
            if (obj != null) {
                storeObject(context, collection, obj, storeRemotely, false, true, true);
            }
            return obj;
        }

        public BeamAnalysisModel getModelWithIdAndRevision(string id, int revision, user_context context) {
            // The revision number is used as its decimal string, so revision 7 of id abc reads
            // design/abc/7.
            return loadObject<BeamAnalysisFile>(context, designCollection, id, revision.ToString());
        }

        /// <summary>
        /// Transactions nest: only the end_transaction that brings the depth back to zero releases
        /// the buffered writes.
        /// </summary>
        public void begin_transaction() {
            lock (transactionWrites) {
                transactionDepth++;
            }
        }

        public void end_transaction() {
            Action[] writes;
            lock (transactionWrites) {
                // Inner ends only decrement; e.g. begin, begin, end leaves the depth at 1 and the
                // writes still buffered.
                if (--transactionDepth > 0) return;
                // The buffer is copied and cleared inside the lock, so writes arriving after the
                // release start a fresh batch.
                writes = transactionWrites.ToArray();
                transactionWrites.Clear();
            }
            if (writes.Length > 0) {
                // Buffered writes run as one queued job in the order they were made, and pending
                // then points at that job. An empty transaction queues nothing.
                pending = this.executorQueue.enqueue(() => Array.ForEach(writes, write => write()));
            }
        }

        /// <summary>
        /// Inside a transaction the write is only buffered and pending is left unchanged; otherwise
        /// it is enqueued and pending becomes its task.
        /// </summary>
        private void queueWrite(Action write) {
            lock (transactionWrites) {
                if (transactionDepth > 0) {
                    transactionWrites.Add(write);
                    return;
                }
                pending = this.executorQueue.enqueue(write);
            }
        }

        public void saveModel(BeamAnalysisModel design, string transactionId) {
            ModelFileIO.save(design);
        }

        private void storeObject(user_context context, string collection, PersistedModel obj, bool storeRemotely, bool writeRevision, bool writeHead, bool writeLatest) {
            // Serializing on the calling thread means the queued write stores the object as it was
            // at call time, even if it changes before the queue runs.
            string data = PersistenceLayer.Serialize(obj);

            // E.g. a cross-section with id s1 at revision 2 gives cross-section/s1/2.
            string revisionKey = $"{collection}/{obj._Id}/{obj.revision}";

            void offthread() {
                if (writeRevision) {
                    writeStringToFile(revisionStore, revisionKey, data, obj.compressed);
                }

                if (writeLatest) {
                    // The head file is written here whenever writeLatest is true.
                    writeStringToFile(headStore, $"{collection}/{obj._Id}", data, obj.compressed);
                }
            }

            queueWrite(offthread);
        }

        private void writeStringToFile(in string store, in string relPath, in string data, bool compressed) {
            // Builds documents/bucket/store/relPath, so slashes in a key become nested folders.
            writeString($"{documentsDirectory}/{bucket}/{store}/{relPath}", data, compressed);
        }

        private static void writeString(string path, string data, bool compressed) {
            // Everything before the last slash is the folder; every path built in this class
            // contains a slash.
            string containingDirectory = path[..path.LastIndexOf("/", StringComparison.Ordinal)];

            if (!Directory.Exists(containingDirectory)) {
                // CreateDirectory also builds any missing parent folders.
                Directory.CreateDirectory(containingDirectory);
            }

            SystemFiles.writeStringToFile(path, data, compressed);
        }

        public void migrateLegacyDeletedObjects(user_context context, string collection) {
            // Finds records whose isDeleted is true and queues a move of each one's head file into
            // the deleted-heads store under the given collection. Unlike deleteObject, it writes
            // no revision file.
            List<LegacyDeletableObject> objects = PersistenceLayer.GetAllObjects(context, typeof(LegacyDeletableObject), "isDeleted", true).OfType<LegacyDeletableObject>().ToList();
            objects.ForEach(a => {
                moveHeadToDeletedStore(context, collection, a._Id);
            });
        }

        private void moveHeadToDeletedStore(user_context context, string collection, string id) {
            // Paths are fixed at call time. The queued closure copies the file's contents and then
            // deletes the source, so the head is removed only after the copy is written.
            string srcPath = $"{documentsDirectory}/{bucket}/{headStore}/{collection}/{id}";
            string dstPath = $"{documentsDirectory}/{bucket}/{deletedHeadStore}/{collection}/{id}";
            void offthread() {
                SystemFiles.fileWrite(dstPath, SystemFiles.fileRead(srcPath));
                SystemFiles.fileDelete(srcPath);
            }

            queueWrite(offthread);
        }
    }
}
