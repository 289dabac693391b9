/*
 * Shows or hides every renderer and collider under a Vuforia image target as tracking comes and
 * goes. In the scene named "PenguinRoot" it also drives shared singletons that start or tear down
 * the content tied to each known marker. Start finds the TrackableBehaviour on the same GameObject
 * and registers this component, and from then on OnTrackableStateChanged routes each status change
 * to OnTrackingFound or OnTrackingLost. On found, a target whose trackable name and GameObject
 * name both match a known pair stores its name in GameManage and picks a marker id from
 * MarkIDTxtdate, or a fixed per-environment fallback. It then raises LoadUserDateFinish, resets
 * the Loading counters and sets GameManage.isGame, which blocks further loads until a lost handler
 * clears it. On lost, some of those pairs stop and remove their content and clear isGame and
 * ModesTrue.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour,
                                                ITrackableEventHandler
    {
        #region PRIVATE_MEMBER_VARIABLES

        /// <summary>
        /// Set once in Start and read by both tracking handlers, which compare its TrackableName
        /// with fixed strings to choose a content branch. If the GameObject has no
        /// TrackableBehaviour, nothing is registered and Vuforia never calls the handlers below.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;

        #endregion // PRIVATE_MEMBER_VARIABLES

        #region UNTIY_MONOBEHAVIOUR_METHODS

        /// <summary>
        /// Unity calls Start once before the first frame, so no tracking events reach this handler
        /// before then. Registration must happen here rather than in a field initializer because
        /// GetComponent needs the live GameObject.
        /// </summary>
        void Start()
        {
            // GetComponent looks only at this GameObject, not at its parents or children, so the
            // target behaviour and this handler must sit on the same object.
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Unity's bool conversion is false for a missing or destroyed component. In that case
            // registration is skipped and the handler stays inert.
            if (mTrackableBehaviour)
            {
                // After this call the behaviour invokes OnTrackableStateChanged on each status
                // change, passing both the old and the new status.
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        #endregion // UNTIY_MONOBEHAVIOUR_METHODS

        #region PUBLIC_METHODS

        /// <summary>
        /// Implementation of the ITrackableEventHandler function called when the
        /// tracking state changes.
        /// </summary>
        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // EXTENDED_TRACKED counts as found, so content stays visible while the pose is
            // extrapolated off view, and every other status hides it. previousStatus is not
            // consulted, so a move from DETECTED to TRACKED calls OnTrackingFound twice in a row.
            // Only the isGame flag keeps the loading steps from running a second time.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                // Runs for each found status, including repeats, so everything it does must
                // tolerate being called again while the target is already visible.
                OnTrackingFound();
            }
            else
            {
                // Also runs for any status not listed above. It can therefore be called when the
                // target was never found, and its teardown branches guard on child count and
                // LoadAsset for that reason.
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS

        #region PRIVATE_METHODS

        /// <summary>
        /// Enables all content under the target and then, only in "PenguinRoot", runs at most the
        /// one branch whose trackable name and GameObject name pair matches. Each branch has the
        /// same shape: record the trackable name, check gates, choose a marker id by environment,
        /// send LoadUserDateFinish, reset Loading and set isGame.
        /// </summary>
        private void OnTrackingFound()
        {
            // Passing true includes inactive children, so components under disabled objects are
            // enabled as well. They still draw nothing until their GameObject is active.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Enable rendering:
            foreach (Renderer component in rendererComponents)
            {
                component.enabled = true;
            }
            // Enable colliders:
            foreach (Collider component in colliderComponents)
            {
                component.enabled = true;
            }

            // Check the current scene name using SceneManager.GetActiveScene().name
            if (SceneManager.GetActiveScene().name == "PenguinRoot")
            {
                // Set for every found target in this scene, before any name check, so even a
                // target that matches no pair below leaves ModesTrue true until a lost branch
                // clears it.
                GameManage.GetInstance().ModesTrue = true;
               
                // Both the dataset's trackable name and the scene object's name must match. A
                // target object renamed in the scene therefore skips this branch even when it
                // detects the right image.
                if (mTrackableBehaviour.TrackableName == "BwDqg" && gameObject.name == "BwDqgTarget")
                {
                    // Recorded before the gates below, so GameManage.TrackableName names the last
                    // found target even when no load happens.
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;
                    // Three gates must all hold: no game running, no QQobj held by
                    // QQGameModesManage, and ModelObj reporting LoadAsset. If any fails, this
                    // detection changes nothing else, and a later found status tries again.
                    if (!GameManage.GetInstance().isGame && QQGameModesManage.GetInstance().QQobj == null && ModelObj.GetInstance().LoadAsset)
                    {
                        // Only the "production" and "test" values load anything. For null or any
                        // other value, no marker id is set, no event is sent and isGame stays
                        // false.
                        if(UrlPath.isenvironment!=null && UrlPath.isenvironment== "production")
                        {
                            // A zero from the getter is treated as no configured id, and the fixed
                            // fallback below is used. For example, if GetBwDqg returns 0 in
                            // production, setmarkerId receives 40; a return of 7 is passed on as
                            // 7.
                            if (MarkIDTxtdate.GetInstance().GetBwDqg() != 0)
                            {
                                // The getter is called twice, once to test and once to pass on, so
                                // it is expected to return the same value both times.
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBwDqg());
                            }
                            else
                            {
                                UserModel.GetInstance().setmarkerId(40);
                            }
                            // Sent after setmarkerId, so the new marker id is already stored in
                            // UserModel when listeners react to the event.
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            // The three Loading fields are reset together. The four simpler
                            // branches use 100 for loadingNumber, while the branches that also set
                            // ModesTrue use 34.
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            // Set last, after the event and the Loading reset. From here every
                            // later found status skips loading until isGame is cleared;
                            // OnTrackingLost has no branch for this pair.
                            GameManage.GetInstance().isGame = true;

                            // Logs the trackable name only when a load was actually started.
                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                        else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                        {
                            // Same steps as the production block, differing only in the fallback
                            // id: a zero from GetBwDqg gives 53 here instead of 40.
                            if (MarkIDTxtdate.GetInstance().GetBwDqg() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBwDqg());
                            }
                            else
                            {
                                UserModel.GetInstance().setmarkerId(53);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                    }

                }

                // Same shape as the BwDqg branch, with the id from getSlotMachine. The GameObject
                // name must be "SlotMachineTarget".
                if (mTrackableBehaviour.TrackableName == "SlotMachine" && gameObject.name == "SlotMachineTarget")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;

                    // Uses the same three gates as the BwDqg branch, so a QQobj left in
                    // QQGameModesManage blocks this load too.
                    if (!GameManage.GetInstance().isGame && QQGameModesManage.GetInstance().QQobj == null && ModelObj.GetInstance().LoadAsset)
                    {
                        if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                        {
                            if (MarkIDTxtdate.GetInstance().getSlotMachine() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getSlotMachine());
                            }
                            else
                            {
                                // Production fallback when getSlotMachine returns 0.
                                UserModel.GetInstance().setmarkerId(40);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                        else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                        {
                            if (MarkIDTxtdate.GetInstance().getSlotMachine() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getSlotMachine());
                            }
                            else
                            {
                                // Test fallback when getSlotMachine returns 0; a zero in
                                // production gives 40 instead.
                                UserModel.GetInstance().setmarkerId(49);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                    }

                }

                // Same shape as the BwDqg branch, with the id from getredpackettwo. OnTrackingLost
                // has no branch for this pair, so isGame set here is not cleared when this target
                // is lost.
                if (mTrackableBehaviour.TrackableName == "redpackettwo" && gameObject.name == "redpackettwoTarget")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;

                    // Same three gates as the branches above.
                    if (!GameManage.GetInstance().isGame && QQGameModesManage.GetInstance().QQobj == null && ModelObj.GetInstance().LoadAsset)
                    {
                        if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                        {
                            if (MarkIDTxtdate.GetInstance().getredpackettwo() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getredpackettwo());
                            }
                            else
                            {
                                // Production fallback for a zero from getredpackettwo; the test
                                // block uses 48.
                                UserModel.GetInstance().setmarkerId(39);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                        else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                        {
                            if (MarkIDTxtdate.GetInstance().getredpackettwo() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getredpackettwo());
                            }
                            else
                            {
                                UserModel.GetInstance().setmarkerId(48);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                    }

                }

                // The scene object must be named "927youhjTarget", not "youhjTarget". A mismatch
                // in either name skips the branch silently.
                if (mTrackableBehaviour.TrackableName == "youhj" && gameObject.name == "927youhjTarget")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;

                    // Same three gates. As with BwDqg and redpackettwo, no lost branch clears the
                    // isGame this sets.
                    if (!GameManage.GetInstance().isGame && QQGameModesManage.GetInstance().QQobj == null && ModelObj.GetInstance().LoadAsset)
                    {
                        if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                        {
                            if (MarkIDTxtdate.GetInstance().getyouhj() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getyouhj());
                            }
                            else
                            {
                                // Production fallback for a zero from getyouhj; the test block
                                // below uses 24.
                                UserModel.GetInstance().setmarkerId(25);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            // Like the branches above, loadingNumber is 100 here, while the later
                            // branches set 34.
                            Loading.Instance.loadingNumber = 100; 
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                        else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                        {
                            if (MarkIDTxtdate.GetInstance().getyouhj() != 0)
                            {
                                UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getyouhj());
                            }
                            else
                            {
                                UserModel.GetInstance().setmarkerId(24);
                            }
                            EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                            Loading.Instance.loadvide = 0;
                            Loading.Instance.LoadProgress = 0;
                            Loading.Instance.loadingNumber = 100;
                            GameManage.GetInstance().isGame = true;

                            Debug.Log(mTrackableBehaviour.TrackableName);
                        }
                    }

                }

                // Because && binds tighter than ||, each name pair is one alternative, and the
                // parentheses do not change the grouping. Any of the five pairs qualifies. For
                // example, trackable "biaoping" on object "927saoqiangbiaoping" enters here and
                // takes its id from getsaoqiang like the others.
                if (mTrackableBehaviour.TrackableName == "saoqiang" && gameObject.name == "927saoqiangTarget" || (mTrackableBehaviour.TrackableName == "suyuanHai"  && gameObject.name == "927saoqiangHai"|| mTrackableBehaviour.TrackableName == "suyuancoyote" && gameObject.name == "927saoqiangcoyote" || mTrackableBehaviour.TrackableName == "biaoping" && gameObject.name == "927saoqiangbiaoping" || mTrackableBehaviour.TrackableName == "wuchangdami"&& gameObject.name == "wuchangdami"))
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;
                    // ModesTrue was already set at the top of the scene check; this branch sets it
                    // again and clears it in its lost handler.
                    GameManage.GetInstance().ModesTrue = true;
                    // Unlike the first four branches, this gate does not check QQobj; only isGame
                    // and LoadAsset decide whether loading runs.
                    if (!GameManage.GetInstance().isGame)
                    {
                        // Both arms of this test run identical steps, so the outcome does not
                        // depend on whether content already sits under the target.
                        if (gameObject.transform.childCount == 0)
                        {
                            // With LoadAsset false nothing loads, and the lost handler then clears
                            // isGame through its else-if path.
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getsaoqiang() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getsaoqiang());
                                    }
                                    else
                                    {
                                        // Production fallback for a zero from getsaoqiang; test
                                        // uses 25, which is also the youhj production fallback.
                                        UserModel.GetInstance().setmarkerId(26);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    // loadingNumber is 34 here and in every later branch, against
                                    // 100 in the first four.
                                    Loading.Instance.loadingNumber = 34;
                                    // Cleared again in OnTrackingLost for this group when the
                                    // target has children, or when LoadAsset is false.
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getsaoqiang() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getsaoqiang());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(25);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }
                        }
                        else
                        {
                            // Runs when the target already has children; the steps below repeat
                            // the childless arm exactly.
                            if (ModelObj.GetInstance().LoadAsset) {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getsaoqiang() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getsaoqiang());
                                    }
                                    else
                                    {
                                        // Same production fallback as the childless arm, so both
                                        // arms always set the same id.
                                        UserModel.GetInstance().setmarkerId(26);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getsaoqiang() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getsaoqiang());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(25);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }
                        }
                    }

                }
                // The trackable "beervideo" must sit on an object named "beerDemoModeTarget"; the
                // id comes from GetBeerDemo.
                if (mTrackableBehaviour.TrackableName == "beervideo" && gameObject.name == "beerDemoModeTarget")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;
                    GameManage.GetInstance().ModesTrue = true;
                    // Only isGame and LoadAsset gate this branch, as in the group above.
                    if (!GameManage.GetInstance().isGame)
                    {
                        // Both arms below are identical, as in the group above.
                        if (gameObject.transform.childCount == 0)
                        {
                            if (ModelObj.GetInstance().LoadAsset) {
                               
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().GetBeerDemo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerDemo());
                                    }
                                    else
                                    {
                                        // Production fallback for a zero from GetBeerDemo; the
                                        // test block uses 51.
                                        UserModel.GetInstance().setmarkerId(41);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().GetBeerDemo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerDemo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(51);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }

                            }
                        }
                        else
                        {
                            // Same steps as the childless arm, chosen when the target already has
                            // children.
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().GetBeerDemo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerDemo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(41);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().GetBeerDemo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerDemo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(51);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }

                            }
                        }
                    }

                }

                // Both names are "newvideo". The id comes from getnewvideo, with fallbacks 29 in
                // production and 28 in test.
                if (mTrackableBehaviour.TrackableName == "newvideo" && gameObject.name == "newvideo")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;
                    GameManage.GetInstance().ModesTrue = true;
                    // Same two gates as the group above; QQobj is not checked.
                    if (!GameManage.GetInstance().isGame)
                    {
                        if (gameObject.transform.childCount == 0)
                        {
                            // Both child-count arms run the same loading steps.
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getnewvideo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getnewvideo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(29);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getnewvideo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getnewvideo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(28);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }
                        }
                        else
                        {
                            // Copy of the childless arm for a target that already has children.
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getnewvideo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getnewvideo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(29);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getnewvideo() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getnewvideo());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(28);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }
                        }

                    }

                }

                // Both names are "DM_mark". The id comes from getDM_mark, with fallbacks 34 in
                // production and 33 in test.
                if (mTrackableBehaviour.TrackableName == "DM_mark" && gameObject.name == "DM_mark")
                {
                    GameManage.GetInstance().TrackableName = mTrackableBehaviour.TrackableName;
                    GameManage.GetInstance().ModesTrue = true;
                    // Same two gates, isGame and LoadAsset, as the other branches that set
                    // ModesTrue.
                    if (!GameManage.GetInstance().isGame)
                    {
                        // Both arms below run the same steps; the child count only matters in the
                        // lost handler.
                        if (gameObject.transform.childCount == 0)
                        {
                          
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getDM_mark() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getDM_mark());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(34);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getDM_mark() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getDM_mark());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(33);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }
                        }
                        else
                        {
                            // Same steps as the childless arm above.
                            if (ModelObj.GetInstance().LoadAsset)
                            {
                                if (UrlPath.isenvironment != null && UrlPath.isenvironment == "production")
                                {
                                    if (MarkIDTxtdate.GetInstance().getDM_mark() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getDM_mark());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(34);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                                else if (UrlPath.isenvironment != null && UrlPath.isenvironment == "test")
                                {
                                    if (MarkIDTxtdate.GetInstance().getDM_mark() != 0)
                                    {
                                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getDM_mark());
                                    }
                                    else
                                    {
                                        UserModel.GetInstance().setmarkerId(33);
                                    }
                                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                                    Loading.Instance.loadvide = 0;
                                    Loading.Instance.LoadProgress = 0;
                                    Loading.Instance.loadingNumber = 34;
                                    GameManage.GetInstance().isGame = true;

                                    Debug.Log(mTrackableBehaviour.TrackableName);
                                }
                            }

                        }
                    }

                }
            }
          
           
        }


        /// <summary>
        /// Hides all content under the target and then, only in "PenguinRoot", tears down the
        /// content of the matching pair. The BwDqg, redpackettwo and youhj pairs have no branch
        /// here. TrackableName in GameManage is left as it was.
        /// </summary>
        private void OnTrackingLost()
        {
            // Inactive children are included so that nothing under the target can keep rendering
            // or colliding after it is lost.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents)
            {
                component.enabled = false;
            }
            // Disable colliders:
            foreach (Collider component in colliderComponents)
            {
                component.enabled = false;
            }


            // Check the current scene name using SceneManager.GetActiveScene().name
            if (SceneManager.GetActiveScene().name == "PenguinRoot")
            {
                // The same five pairs as the saoqiang branch in OnTrackingFound. The two
                // conditions must stay in step, or content loaded by one would never be torn down
                // by the other.
                if (mTrackableBehaviour.TrackableName == "saoqiang" && gameObject.name == "927saoqiangTarget" || (mTrackableBehaviour.TrackableName == "suyuanHai" && gameObject.name == "927saoqiangHai" || mTrackableBehaviour.TrackableName == "suyuancoyote" && gameObject.name == "927saoqiangcoyote" || mTrackableBehaviour.TrackableName == "biaoping" && gameObject.name == "927saoqiangbiaoping" || mTrackableBehaviour.TrackableName == "wuchangdami" && gameObject.name == "wuchangdami"))
                {
                    // A non-zero child count is taken as the sign that content sits under the
                    // target. With no children and LoadAsset true, isGame is left unchanged; for
                    // example, a lost status after a failed load keeps whatever isGame held.
                    if (gameObject.transform.childCount != 0)
                    {
                        // Playback, animator, audio and the ship's video are all stopped before
                        // the object is deactivated and destroyed, so nothing keeps playing during
                        // the frame the object is removed in.
                        shaoqiangMedaiPlayer.GetInstance()._Stop();
                        AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Awake");
                        shaoqiangManage.GetInstance().falseobjgame();
                        shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Stop();
                        // Turning off autoplay on the MediaPlayerCtrl keeps the ship's video from
                        // starting again on its own while the object is still alive.
                        shaoqiangManage.GetInstance().ship.GetComponent<MediaPlayerCtrl>().m_bAutoPlay = false;
                        // Clears the ship material's texture and sets its colour to black, so the
                        // last video frame does not show on the shared material.
                        shaoqiangManage.GetInstance().ship.GetComponent<Renderer>().material.SetTexture("_MainTex", null);
                        shaoqiangManage.GetInstance().ship.GetComponent<Renderer>().material.SetColor("_Color", new Color(0, 0, 0));
                        // Restores objects through isgameobj with true, null and zhuanzu before
                        // the manager's own GameObject is removed.
                        shaoqiangManage.GetInstance().isgameobj(true, null, shaoqiangManage.GetInstance().zhuanzu);
                        // Unity's Destroy takes effect at the end of the frame, so the object is
                        // deactivated first to hide it at once.
                        shaoqiangManage.GetInstance().gameObject.SetActive(false);
                        Destroy(shaoqiangManage.GetInstance().gameObject);
                      
                        // Cleared so the next found status for any target can start loading again.
                        GameManage.GetInstance().isGame = false;
                    }
                    else if(!ModelObj.GetInstance().LoadAsset )
                    {
                        GameManage.GetInstance().isGame = false;
                    }
                    // Cleared on every loss of this group, whichever branch above ran, even when
                    // isGame stays set.
                    GameManage.GetInstance().ModesTrue = false;                   
                }

                // Unlike the saoqiang group, this content is only reset and deactivated, not
                // destroyed, so title_effectManage stays available for the next detection.
                if (mTrackableBehaviour.TrackableName == "newvideo" && gameObject.name == "newvideo")
                {
                    if (gameObject.transform.childCount != 0)
                    {
                        // Clears the movie material's texture and sets its colour to black before
                        // the effect objects are reset.
                        title_effectManage.GetInstance().moive.GetComponent<Renderer>().material.SetTexture("_MainTex", null);
                        title_effectManage.GetInstance().moive.GetComponent<Renderer>().material.SetColor("_Color", new Color(0, 0, 0));
                        title_effectManage.GetInstance().startobj();
                        title_effectManage.GetInstance().pianopen(false);
                        AnimatorManage.GetInstance().stateAnimator(title_effectManage.GetInstance().gameObject, "Awake");
                        title_effectManage.GetInstance().gameObject.GetComponent<AudioSource>().Stop();
                        // Cleared before the player check, so isGame is false whether or not the
                        // video has finished.
                        GameManage.GetInstance().isGame = false;
                        // The newvideo player is stopped and hidden only when m_bFinish is true;
                        // an unfinished video keeps its state.
                        if (newvideoMedaiPlayer.GetInstance().m_bFinish)
                        {
                            newvideoMedaiPlayer.GetInstance().newvideo.SetActive(false);
                            newvideoMedaiPlayer.GetInstance()._Stop();
                        }
                       
                        // Deactivated last, after the animator, audio and player calls that act on
                        // this object and its parts.
                        title_effectManage.GetInstance().gameObject.SetActive(false);
                    }
                    else if (!ModelObj.GetInstance().LoadAsset)
                    {
                        // With no children and LoadAsset false, the load never started, so only
                        // isGame is cleared.
                        GameManage.GetInstance().isGame = false;
                    }
                    GameManage.GetInstance().ModesTrue = false;
                }
                if (mTrackableBehaviour.TrackableName == "SlotMachine" && gameObject.name == "SlotMachineTarget")
                {
                    // Teardown runs when the child count is anything other than one, for example 0
                    // or 2. Exactly one child takes the else-if path instead.
                    if (gameObject.transform.childCount != 1)
                    {
                        // Coroutines are stopped and Trials hidden before the manager's GameObject
                        // is destroyed.
                        SlotMachineManage.GetInstance().stopIEnumerator();
                        QQGameModesManage.GetInstance().Trials.SetActive(false);
                        Destroy(SlotMachineManage.GetInstance().gameObject);
                        // Cleared so SlotMachine, or any other pair, can load on its next
                        // detection.
                        GameManage.GetInstance().isGame = false;
                    }
                    else if (!ModelObj.GetInstance().LoadAsset)
                    {
                        GameManage.GetInstance().isGame = false;
                    }
                    GameManage.GetInstance().ModesTrue = false;
                }
                if (mTrackableBehaviour.TrackableName == "DM_mark" && gameObject.name == "DM_mark")
                {
                    // Stops the DM video and resets the animator to "Awake" before the manager's
                    // object is hidden and destroyed.
                    if (gameObject.transform.childCount != 0)
                    {
                        DMvideoMedaiPlayer.GetInstance()._Stop();
                        AnimatorManage.GetInstance().stateAnimator(DMManage.GetInstance().gameObject, "Awake");
                     
                        // Deactivated before Destroy because Destroy completes only at the end of
                        // the frame.
                        DMManage.GetInstance().gameObject.SetActive(false);
                        Destroy(DMManage.GetInstance().gameObject);
                        GameManage.GetInstance().isGame = false;
                    }
                    else if (!ModelObj.GetInstance().LoadAsset)
                    {
                        GameManage.GetInstance().isGame = false;
                    }
                    GameManage.GetInstance().ModesTrue = false;
                }

                if (mTrackableBehaviour.TrackableName == "beervideo" && gameObject.name == "beerDemoModeTarget")
                {
                    // For this pair, teardown is only the destruction of the manager's GameObject;
                    // no player or animator is stopped first.
                    if (gameObject.transform.childCount != 0)
                    {

                        Destroy(beerDemoModeMangae.GetInstance().gameObject);
                        GameManage.GetInstance().isGame = false;
                    }
                    else if (!ModelObj.GetInstance().LoadAsset)
                    {
                        GameManage.GetInstance().isGame = false;
                    }
                    // Cleared on every loss of this pair, matching the ModesTrue set at the top of
                    // OnTrackingFound.
                    GameManage.GetInstance().ModesTrue = false;
                }
            }

        }


        #endregion // PRIVATE_METHODS
    }
}
