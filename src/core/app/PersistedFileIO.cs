using System;
using System.Collections.Generic;
using jalrofen.app;
using ixsavo.model;
using jalrofen.system.data;

namespace ixsavo.persistence
{
    // The files of one collection (designs, sections or user units), one per design id, read through a cache.
    class PersistedFileIO<T> where T : class
    {
        private readonly PersistenceService service;
        private readonly string collection;
        private readonly Func<string, T> load;
        private readonly Dictionary<string, T> files = new Dictionary<string, T>();
        private readonly Dictionary<string, string> stored = new Dictionary<string, string>();
        private string lastId;

        public PersistedFileIO(PersistenceService service, string collection, Func<string, T> load)
        {
            this.service = service;
            this.collection = collection;
            this.load = load;
        }

        public Optional<T> get(string id)
        {
            T file;
            lock (files)
            {
                lastId = id;
                if (!files.TryGetValue(id, out file))
                {
                    file = load(id);
                    if (file != null) { files[id] = file; stored[id] = PersistenceLayer.Serialize(file); }
                }
            }
            return Optional<T>.of(file);
        }

        // Stores the file as a new revision of its id, unless it is as it was last read or stored.
        public void save(T file)
        {
            PersistedModel model = (PersistedModel)file;
            lock (files) if (stored.TryGetValue(model.id, out var last) && last == PersistenceLayer.Serialize(file)) return;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            int.TryParse(model.revision, out int revision);
            model.previous = model.revision;
            model.revision = (revision + 1).ToString();
            if (model.createdOn == 0) model.createdOn = now;
            model.updatedOn = now;
            lock (files) { files[model.id] = file; stored[model.id] = PersistenceLayer.Serialize(file); }
            service.storeObject(default, collection, model, false, true);
        }

        public void delete(string id)
        {
            invalidateFile(id);
            if (load(id) != null) service.deleteObject(default, collection, id);
        }

        // Makes a copy of the file last asked for under the new id; its first save stores it as revision 1.
        public void copyTo(string newId)
        {
            T file = lastId == null ? null : load(lastId);
            if (file == null) return;
            PersistedModel copy = (PersistedModel)file;
            copy.id = newId;
            copy.revision = null;
            copy.previous = null;
            copy.createdOn = 0;
            lock (files) files[newId] = file;
        }

        // Drops the cached file, so the next get reads it from the store.
        public void invalidateFile(string id)
        {
            lock (files) { files.Remove(id); stored.Remove(id); }
        }
    }
}
