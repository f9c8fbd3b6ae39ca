/*
 * Collects the children whose names are Prefix followed by an integer, sorted by that integer, and
 * exposes them by sort position and as a Transform array. Awake fills the list once, so the
 * indexer and Transforms are only meaningful after it has run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace UnitySharedLibrary.Index
{
    public class IndexedWrapper : MonoBehaviour
    {
        public string Prefix;

        private readonly List<IndexedSceneObject> _indexedObjects = new List<IndexedSceneObject>(); 

        /// <summary>
        /// i is the position in sorted order, not the parsed index, so gaps in the numbering shift
        /// positions.
        /// </summary>
        public GameObject this[int i] { get { return _indexedObjects[i].GameObject; } }

        public Transform[] Transforms {
            get {
                Transform[] transforms = new Transform[_indexedObjects.Count];
                for (int i = 0; i < _indexedObjects.Count; i++) {
                    transforms[i] = _indexedObjects[i].GameObject.transform;
                }
                return transforms;
            }
        }

        void Awake()
        {
            // Includes the wrapper's own transform and inactive children.
            var transforms = gameObject.GetComponentsInChildren<Transform>(includeInactive: true);

            foreach (var t in transforms)
            {
                if (t.name.StartsWith(Prefix))
                {
                    // Replace removes every occurrence of Prefix, not just the leading one; for
                    // example, Prefix "Slot" and name "Slot3" leave "3", which parses to 3.
                    string indexPart = t.name.Replace(Prefix, "");
                    int index;
                    bool parsed = Int32.TryParse(indexPart, out index);

                    if (parsed)
                    {
                        _indexedObjects.Add(new IndexedSceneObject(t.name, index, t.gameObject));
                    }
                    else
                    {
                        Debug.LogError(string.Format("Wrong index part of name (according to convention) - {0}", indexPart));
                    }
                }
            }

            // Sorts by Index through CompareTo, and equal indexes keep no guaranteed order.
            _indexedObjects.Sort();
        }
    }

    public struct IndexedSceneObject  : IComparable<IndexedSceneObject>
    {
        private string _name;

        public IndexedSceneObject(string name, int index, GameObject gameObject) : this()
        {
            Name = name;
            Index = index;
            GameObject = gameObject;
        }

        public string Name { set { _name = value; } }

        public int Index { get; set; }

        public GameObject GameObject { get; set; }

        public int CompareTo(IndexedSceneObject other)
        {
            return Index.CompareTo(other.Index);
        }
    }
}
