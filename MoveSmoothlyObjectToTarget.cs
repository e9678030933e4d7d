using UnityEngine;
using UnityEngine.AI;

public class MoveSmoothlyObjectToTarget : MonoBehaviour
{
    private Vector3 vel = Vector3.zero;
    public PlayerController maPlayer;
    public float dist;
    private float vel_f, af = 1f;
    // Start is called before the first frame update
    void Start()
    {
        if (!maPlayer)
        {
            maPlayer = FindObjectOfType<PlayerController>();
        }

        //для того, чтобы стрелка сохраняла позицию становясь дочерним элементом становясь дочерним элементом, ставы дочерним элементом, который перемещается системой NavMesh.
        transform.SetParent(null);
    }

    // Update is called once per frame
    void Update()
    {
        if (maPlayer.OneTouch)
        {
            Vector3 SmoothV = Vector3.SmoothDamp(transform.position, maPlayer.GetComponent<NavMeshAgent>().destination, ref vel, .1f);

            transform.position = new Vector3(SmoothV.x, maPlayer.transform.position.y + 1f, SmoothV.z);

            dist = Vector3.Distance(transform.position, maPlayer.transform.position);


            if (dist > 2f)
            {
                af = 1;
            }
            else
            {
                af = Mathf.SmoothDamp(af, 0, ref vel_f, 0.7f);
            }
            gameObject.GetComponent<Projector>().material.color = new Color(af, af, af);
        }

        else
        {
            transform.position = new Vector3(100f, 100f, 100);
        }
    }
}
