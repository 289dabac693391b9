/*
 * Stand-in for the Vuforia AR camera SDK. The camera is the host: its `track NAME found|lost`
 * sets the status of the trackables named NAME, which tells their handlers; the tracker's Stop
 * loses the tracked ones and its Start finds them again. Datasets are the dataset XML files: Load
 * reads their ImageTarget names, and activating a dataset makes one GameObject with an
 * ImageTargetBehaviour per target. Camera calls print one line each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
    public class Trackable
    {
        public string Name { get; internal set; }
    }

    public class ImageTarget : Trackable { }

    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED }

        public string mTrackableName;
        private readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        internal Status status = Status.NO_POSE;
        internal Trackable trackable;

        public string TrackableName { get { return mTrackableName; } }
        public Trackable Trackable { get { return trackable ?? (trackable = new ImageTarget { Name = mTrackableName }); } }

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
        {
            handlers.Add(handler);
        }

        /// <summary>The camera found or lost the picture: every registered handler is told.</summary>
        public void SetStatus(Status newStatus)
        {
            Status previous = status;
            status = newStatus;
            foreach (ITrackableEventHandler h in handlers.ToArray())
            {
                try { h.OnTrackableStateChanged(previous, newStatus); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }

    public class ImageTargetBehaviour : TrackableBehaviour
    {
        public ImageTarget ImageTarget { get { return (ImageTarget)Trackable; } }
    }

    public class TurnOffBehaviour : MonoBehaviour { }

    public class VuforiaBehaviour : MonoBehaviour
    {
        public static VuforiaBehaviour Instance { get; private set; }
        public event Action StartEvent;

        void Awake() { Instance = this; }

        void Start()
        {
            Console.WriteLine("vuforia: started");
            StartEvent?.Invoke();
        }
    }

    public static class VuforiaRuntimeUtilities
    {
        public static bool IsVuforiaEnabled() { return VuforiaBehaviour.Instance; }
    }

    public static class VuforiaUnity
    {
        public enum StorageType { STORAGE_ABSOLUTE }
        public enum VuforiaHint { HINT_MAX_SIMULTANEOUS_IMAGE_TARGETS, HINT_MAX_SIMULTANEOUS_OBJECT_TARGETS }

        /// <summary>
        /// Only prints the hint and returns true; nothing is applied to a tracker.
        /// </summary>
        public static bool SetHint(VuforiaHint hint, int value)
        {
            Console.WriteLine("vuforia: " + hint + " " + value);
            return true;
        }
    }

    public class DataSet
    {
        internal readonly List<string> targets = new List<string>();
        internal readonly List<ImageTargetBehaviour> behaviours = new List<ImageTargetBehaviour>();

        /// <summary>
        /// The storage type is ignored and the path is read as given. Only ImageTarget name
        /// attributes are kept, so an element without one adds a null name.
        /// </summary>
        public bool Load(string path, VuforiaUnity.StorageType storageType)
        {
            if (!File.Exists(path)) return false;
            try
            {
                targets.AddRange(XDocument.Load(path).Descendants("ImageTarget").Select(e => (string)e.Attribute("name")));
                return true;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }
    }

    public class Tracker
    {
        private readonly List<TrackableBehaviour> stopped = new List<TrackableBehaviour>();

        /// <summary>Tracks again: the pictures that were tracked when it stopped are found anew.</summary>
        public bool Start()
        {
            foreach (TrackableBehaviour b in stopped) if (b) b.SetStatus(TrackableBehaviour.Status.TRACKED);
            stopped.Clear();
            return true;
        }

        /// <summary>Stops tracking: each picture being tracked is lost, and remembered.</summary>
        public void Stop()
        {
            foreach (TrackableBehaviour b in UnityEngine.Object.FindObjectsOfType<TrackableBehaviour>().Where(t => t.status != TrackableBehaviour.Status.NO_POSE))
            {
                stopped.Add(b);
                b.SetStatus(TrackableBehaviour.Status.NO_POSE);
            }
        }
    }

    public class ObjectTracker : Tracker
    {
        private readonly List<DataSet> active = new List<DataSet>();

        public DataSet CreateDataSet() { return new DataSet(); }

        /// <summary>
        /// Activating builds a GameObject per target name. Deactivating removes the set from the
        /// active list but leaves these objects and their status alone, so found targets stay
        /// tracked until lost or destroyed.
        /// </summary>
        public bool ActivateDataSet(DataSet dataSet)
        {
            if (active.Contains(dataSet)) return true;
            active.Add(dataSet);
            foreach (string target in dataSet.targets)
            {
                ImageTargetBehaviour b = new GameObject("New Game Object").AddComponent<ImageTargetBehaviour>();
                b.mTrackableName = target;
                dataSet.behaviours.Add(b);
            }
            return true;
        }

        public bool DeactivateDataSet(DataSet dataSet)
        {
            return active.Remove(dataSet);
        }

        public IEnumerable<DataSet> GetActiveDataSets() { return active.ToArray(); }

        public bool DestroyDataSet(DataSet dataSet, bool destroyTrackables)
        {
            active.Remove(dataSet);
            if (destroyTrackables) foreach (ImageTargetBehaviour b in dataSet.behaviours) UnityEngine.Object.Destroy(b.gameObject);
            dataSet.behaviours.Clear();
            return true;
        }
    }

    public class StateManager
    {
        public void DestroyTrackableBehavioursForTrackable(Trackable trackable, bool destroyGameObject)
        {
            foreach (TrackableBehaviour b in UnityEngine.Object.FindObjectsOfType<TrackableBehaviour>().Where(t => t.Trackable == trackable))
            {
                if (destroyGameObject) UnityEngine.Object.Destroy(b.gameObject); else UnityEngine.Object.Destroy(b);
            }
        }
    }

    public class TrackerManager
    {
        public static TrackerManager Instance { get; } = new TrackerManager();
        private readonly ObjectTracker tracker = new ObjectTracker();
        private readonly StateManager stateManager = new StateManager();

        public T GetTracker<T>() where T : Tracker { return tracker as T; }
        public StateManager GetStateManager() { return stateManager; }
    }

    public class CameraDevice
    {
        public enum FocusMode { FOCUS_MODE_TRIGGERAUTO, FOCUS_MODE_CONTINUOUSAUTO }
        public enum CameraDirection { }

        public static CameraDevice Instance { get; } = new CameraDevice();

        /// <summary>
        /// Each of these only prints a line and returns true; no camera is opened, started or
        /// focused.
        /// </summary>
        public bool SetFocusMode(FocusMode mode) { Console.WriteLine("camera: focus " + mode); return true; }
        public bool Init(CameraDirection direction) { Console.WriteLine("camera: init " + direction); return true; }
        public bool Deinit() { Console.WriteLine("camera: deinit"); return true; }
        public bool Start() { Console.WriteLine("camera: start"); return true; }
        public bool Stop() { Console.WriteLine("camera: stop"); return true; }
    }
}
