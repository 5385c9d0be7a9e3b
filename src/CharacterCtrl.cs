using UnityEngine;

using UnityEngine.UI;

public class CharacterCtrl : MonoBehaviour
{
    public Sprite[]    FaceSp1;
    public Sprite[]    FaceSp2;


    public Sprite[]    BodySp;



    public Image Body;
    public Image Face;

	// Use this for initialization
    void Awake()
    {
        Init();
    }

	public void Init ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    public void SetBody(int id)
    {
        Body.enabled = id >= 0;

				// Body 2 is kept enabled but made fully transparent. A later ID makes it opaque
				// again.
				if (id == 2) {
					Color c = new Color(1,1,1,0);
					Body.color = c;
					return;
				} else if (id >= 0) {
            Body.color = new Color(1,1,1,1);
            Body.sprite = BodySp[id];
        }
		
    }

    public void SetFace(int id,int body)
    {
        Face.enabled = id >= 0;
				// With body 2 the face is made transparent in the same way. Bodies other than 0-2
				// leave the face sprite unchanged.
				if (body == 2) {
					Color c = new Color (1, 1, 1, 0);
					Face.color = c;
			return;
		}

        if (id >= 0)
        {
            Face.color = new Color(1,1,1,1);
            if (body == 0)
            {
                Face.sprite = FaceSp1[id];
            }

            if (body == 1)
            {
                Face.sprite = FaceSp2[id];
            }
        }
    }
}
