/*
 * Shows one of seven block models at a time, swapping them as hit points fall. HitPointsChange
 * maps hp to forms 1 to 6, and IceFinalForm forces form 7. Both go through ChangeToForm, which
 * emits particles, moves the new model into the old one's place and parks the old one at z -100.
 * Start must run first so that currentModel is set.
 */
using System;

[Serializable]
public class iceBlockManager : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject model1;
    public UnityEngine.GameObject model2;
    public UnityEngine.GameObject model3;
    public UnityEngine.GameObject model4;
    public UnityEngine.GameObject model5;
    public UnityEngine.GameObject model6;
    public UnityEngine.GameObject model7;
    public UnityEngine.ParticleEmitter iceParticles2;
    private int form;
    private UnityEngine.GameObject currentModel;

    public iceBlockManager()
    {
        this.form = 1;
    }

    public virtual void Start()
    {
        this.currentModel = this.model1;
    }

    public virtual void HitPointsChange(float hp)
    {
        // Bands: above 25 is form 1, (20,25] is form 2, (15,20] is form 3, (10,15] is form 4,
        // (5,10] is form 5, and 5 or less is form 6, so hp 18 gives form 3. The form checks stop a
        // swap and a particle burst on every call that stays inside the same band.
        if (!(hp <= 25))
        {
            if (this.form != 1)
            {
                this.ChangeToForm(1, this.model1);
            }
        }
        else
        {
            if (!(hp <= 20))
            {
                if (this.form != 2)
                {
                    this.ChangeToForm(2, this.model2);
                }
            }
            else
            {
                if (!(hp <= 15))
                {
                    if (this.form != 3)
                    {
                        this.ChangeToForm(3, this.model3);
                    }
                }
                else
                {
                    if (!(hp <= 10))
                    {
                        if (this.form != 4)
                        {
                            this.ChangeToForm(4, this.model4);
                        }
                    }
                    else
                    {
                        if (!(hp <= 5))
                        {
                            if (this.form != 5)
                            {
                                this.ChangeToForm(5, this.model5);
                            }
                        }
                        else
                        {
                            if (this.form != 6)
                            {
                                this.ChangeToForm(6, this.model6);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This has no form check, so each call emits particles again. Afterwards, HitPointsChange
    /// still swaps back to the model that matches the given hp.
    /// </summary>
    public virtual void IceFinalForm()
    {
        this.ChangeToForm(7, this.model7);
    }

    public virtual void ChangeToForm(int formNum, UnityEngine.GameObject model)
    {
        // Integer Random.Range excludes its maximum, so this emits 2 to 4 particles.
        this.iceParticles2.Emit(UnityEngine.Random.Range(2, 5));
        this.form = formNum;
        model.transform.position = this.currentModel.transform.position;
        model.transform.rotation = this.currentModel.transform.rotation;
        UnityEngine.Vector3 parked = this.currentModel.transform.position;
        parked.z = -100;
        this.currentModel.transform.position = parked;
        this.currentModel = model;
    }

    public virtual void Main()
    {
    }
}
