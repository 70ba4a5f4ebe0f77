/*
 * Turns a defeated enemy vehicle into wreckage once this component runs, which EnemyController
 * triggers by enabling it. Start first disables the vehicle's driving, AI, character, camera,
 * marker and animation scripts. DestroyEnemy then detaches the explosion and scatters each part in
 * Obj as physics debris. It tells GameSceneController to lower the wave count and spawn from the
 * current waypoint, updates the target UI, drops a cash pickup worth CashPrice and destroys this
 * object.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{

    public GameObject[] Obj;
    public GameObject explosionObj;
    public RCCCarControllerV2 rccCarControllerV2;
    public EnemyController enemyControlller;
    public MapMarker mapMarker;
    public RCCCharacterController rccCharacterController;
    public Animator anim;
    public RCCAICarController rccAICarController;
    public RCCCarCameraConfig rccCameraConfig;
    [HideInInspector]
    public GameSceneController gameSceneController;
    [HideInInspector]
    public UIManager uiManager;
    public GameObject cashPrefab;
    public int CashPrice;

    void Start()
    {
        gameSceneController = FindObjectOfType<GameSceneController>();
        uiManager = FindObjectOfType<UIManager>();
        DisableAllScripts();
        DestroyEnemy();
    }

    private void DisableAllScripts()
    {
        rccCarControllerV2.enabled = false;
        enemyControlller.enabled = false;
        mapMarker.enabled = false;
        rccCharacterController.enabled = false;
        anim.enabled = false;
        rccAICarController.enabled = false;
        rccCameraConfig.enabled = false;

    }

    public void DestroyEnemy()
    {
        // The explosion is unparented first so that Destroy(gameObject) at the end does not remove
        // it.
        explosionObj.gameObject.transform.parent = null;

        explosionObj.GetComponent<Detonator>().enabled = true;
        explosionObj.GetComponent<DetonatorForce>().enabled = true;

        for (int i = 0; i < Obj.Length; i++)
        {
            // Each part gets a box collider and a 20-unit-mass body and is pushed with force 100.
            // It is unparented so it outlives this object, and it is removed after 5 seconds.
            Obj[i].AddComponent<BoxCollider>();
            Obj[i].AddComponent<Rigidbody>();
            Obj[i].GetComponent<Rigidbody>().mass = 20f;
            // The explosion is centred on the car with a radius of 10.
            Obj[i].GetComponent<Rigidbody>().AddExplosionForce(100, transform.position, 10);
            Obj[i].transform.SetParent(null);
            Destroy(Obj[i], 5);
        }

        gameSceneController.enemyWaveCount--;
        gameSceneController.GenerateEnemy(rccAICarController.currentWaypoint);

        uiManager.UITargetStatus(1);

        GameObject cashObject = Instantiate(cashPrefab);
        // The prefab is instantiated without a parent, so copying this object's localPosition
        // lands it on the car only if the car has no parent either.
        cashObject.transform.position = Vector3.zero;
        cashObject.transform.localPosition = gameObject.transform.localPosition;
        // CashPrice comes from EnemyController.SetBehavior, from 100 for type A up to 500 for type
        // E.
        cashObject.transform.FindChild("MoneyStack").GetComponent<MoneyPack>().SpecificCarCash = CashPrice;
        Destroy(gameObject);


    }

}
