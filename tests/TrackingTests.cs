/*
 * The older start path's marker datasets (J10) and the Vuforia dataset loaders of scene ARdemo
 * (J17).
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Vuforia;
using Xunit;

public class TrackingTests
{
    /// <summary>
    /// Builds the path under Unity's persistentDataPath where a downloaded marker file is expected
    /// to land, so the checks look at the app's copy and not the server's.
    /// </summary>
    private static string Saved(string file) { return Path.Combine(Application.persistentDataPath, file); }

    [Fact]
    public void J10_ARScenes_saves_every_marker_dataset_then_runs_ARdemo()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        // One second after loading LoadCreateType is the time allowed for both markers to download
        // and for the scene to switch to ARdemo; the returned output holds the server log.
        string output = Isolated.Run("scene LoadCreateType\nwait 1");

        Assert.Contains("server: POST /export-image-json", output);
        foreach (string marker in new[] { "youhj", "BwDqg" })
        {
            // Each marker needs all three files, .dat, .xml and .txt; the file name is the
            // assertion message, so a failure names the missing file.
            foreach (string kind in new[] { ".dat", ".xml", ".txt" }) Assert.True(File.Exists(Saved(marker + kind)), marker + kind);
            Assert.Equal(marker, MarkTxtdate.GetInstance().Name[marker].MarkerName);
        }
        // The keys are sorted before the compare, so insertion order doesn't matter; key 1 must
        // hold youhj.
        Assert.Equal(new[] { 1, 2 }, MarkUrl.GetInstance().MarkList.Keys.OrderBy(k => k));
        Assert.Equal("youhj", MarkUrl.GetInstance().MarkList[1].Name);
        Assert.Equal("ARdemo", SceneManager.GetActiveScene().name);

        // Cleared, the lists take the markers again.
        MarkUrl.GetInstance().cleardata();
        // With both singletons cleared, a second run must number the markers from 1 again and
        // refill the Name entries.
        MarkTxtdate.GetInstance().cleardata();
        Isolated.Run("scene LoadCreateType\nwait 1");
        Assert.Equal(new[] { 1, 2 }, MarkUrl.GetInstance().MarkList.Keys.OrderBy(k => k));
        Assert.Equal("BwDqg", MarkTxtdate.GetInstance().Name["BwDqg"].MarkerName);
    }

    [Fact]
    public void J10_a_marker_without_its_dat_is_skipped_and_the_others_arrive()
    {
        if (Isolated.InParent()) return;
        // Removing youhj.dat on the server before Boot makes that one marker incomplete: it leaves
        // no .xml and no Name entry, while BwDqg still arrives and ARdemo still loads.
        File.Delete(Path.Combine(Isolated.ServerData(), "files", "youhj.dat"));
        Isolated.Boot();

        Isolated.Run("scene LoadCreateType\nwait 1");

        Assert.False(File.Exists(Saved("youhj.xml")));
        Assert.False(MarkTxtdate.GetInstance().Name.ContainsKey("youhj"));
        Assert.True(File.Exists(Saved("BwDqg.txt")));
        Assert.True(MarkTxtdate.GetInstance().Name.ContainsKey("BwDqg"));
        Assert.Equal("ARdemo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J17_Vuforia_start_loads_a_dataset_per_marker_and_UnLoadDataSet_removes_them()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run("scene LoadCreateType\nwait 1\nwait 0.1");

        GameObject target = GameObject.Find("youhjTarget");
        Assert.NotNull(target.GetComponent<DefaultTrackableEventHandler>());
        Assert.NotNull(target.GetComponent<TurnOffBehaviour>());
        Assert.NotNull(GameObject.Find("BwDqgTarget"));
        // A disabled renderer under youhjTarget acts as a probe: the "track youhj found" command
        // must enable it, which shows the target's handler reacts to the found event.
        MeshRenderer picture = new GameObject("picture").AddComponent<MeshRenderer>();
        picture.enabled = false;
        picture.transform.SetParent(target.transform);
        Isolated.Run("track youhj found");
        Assert.True(picture.enabled);

        VuforiaManager_Template.Instance.UnLoadDataSet();
        Isolated.Run("wait 0.1");
        Assert.Null(GameObject.Find("youhjTarget"));
        Assert.Empty(TrackerManager.Instance.GetTracker<ObjectTracker>().GetActiveDataSets());
        // Vuforia's start callback, run again, loads them again.
        VuforiaManager_Template.Instance.Invoke("RegisterVuforiaStartedCallback", 0);
        Isolated.Run("wait 0.1");
        Assert.NotNull(GameObject.Find("youhjTarget"));
        VuforiaManager_Template.Instance.UnLoadDataSet();
        Isolated.Run("wait 0.1");

        // With the datasets unloaded, enabling Vuforia_Template must load them once: one
        // ImageTargetBehaviour per marker and a single handler on youhjTarget.
        GameObject.Find("ARCamera").GetComponent<Vuforia_Template>().enabled = true;
        Isolated.Run("wait 0.2");
        Assert.Equal(2, Object.FindObjectsOfType<ImageTargetBehaviour>().Length);
        Assert.Single(GameObject.Find("youhjTarget").GetComponents<DefaultTrackableEventHandler>());
    }

    [Fact]
    public void J17_Vuforia_Template_loads_once_though_the_last_marker_has_no_dataset()
    {
        if (Isolated.InParent()) return;
        // Without BwDqg.dat, only youhj has a dataset, and Vuforia_Template must still make
        // exactly one image target and one handler.
        File.Delete(Path.Combine(Isolated.ServerData(), "files", "BwDqg.dat"));
        Isolated.Boot();
        Isolated.Run("scene LoadCreateType\nwait 1\nwait 0.1");
        VuforiaManager_Template.Instance.UnLoadDataSet();
        Isolated.Run("wait 0.1");

        GameObject.Find("ARCamera").GetComponent<Vuforia_Template>().enabled = true;
        Isolated.Run("wait 0.2");
        Assert.Single(Object.FindObjectsOfType<ImageTargetBehaviour>());
        Assert.Single(GameObject.Find("youhjTarget").GetComponents<DefaultTrackableEventHandler>());
    }

    [Fact]
    public void J17_the_camera_calls_reach_the_camera()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run("scene ARdemo");
        VuforiaManager_Template vuforia = VuforiaManager_Template.Instance;

        // Capture records the lines printed while the four calls run, and the later Run output is
        // appended, so a single list keeps the order of both.
        string output = Isolated.Capture(() =>
        {
            vuforia.StartCoroutine(vuforia.SetFocusMode());
            // default(CameraDirection) is the enum's zero value, logged as "init 0"; the change
            // must stop, deinit, init and start the camera in that order.
            vuforia.SetCameraDirection(default(CameraDevice.CameraDirection));
            vuforia.SetTrackedImageCount(2);
            vuforia.SetTrackedObjectCount(1);
        }) + Isolated.Run("wait 0.5\ntouch began 10 10\nwait 1.7");

        Assert.Equal(new[]
        {
            "camera: focus FOCUS_MODE_TRIGGERAUTO", "camera: stop", "camera: deinit", "camera: init 0", "camera: start",
            "vuforia: HINT_MAX_SIMULTANEOUS_IMAGE_TARGETS 2", "vuforia: HINT_MAX_SIMULTANEOUS_OBJECT_TARGETS 1",
        }, output.Split('\n').Take(7));
        // Counts the continuous-autofocus lines across the waits and the touch that follow the
        // triggered focus; exactly four are expected.
        Assert.Equal(4, output.Split('\n').Count(l => l == "camera: focus FOCUS_MODE_CONTINUOUSAUTO"));
    }
}
