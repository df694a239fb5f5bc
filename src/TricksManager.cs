/*
 * Drives an animal's tricks through Animator bool parameters whose names sit in walk, action, dead
 * and idle, with "None" marking a trick the animal lacks. Update keeps each button clickable only
 * when its trick has a name, and each trick method turns its own bool on and the other named ones
 * off, so one trick plays at a time.
 */
using UnityEngine;
using UnityEngine.UI;


public class TricksManager : MonoBehaviour
{
    public Animator anim;

    public string walk;
    public string action;
    public string dead;
    public string idle;

    public Button walkbt;
    public Button actionbt;
    public Button deadbt;
    public Button idlebt;


  /// <summary>
  /// Runs every frame, so changing a trick name at run time updates its button on the next frame.
  /// </summary>
  void Update()
  {
        if (walk.Equals("None"))
        {
            walkbt.interactable = false;
        }
        else
        {
            walkbt.interactable = true;
        }
        if (action.Equals("None"))
        {
            actionbt.interactable = false;
        }
        else
        {
            actionbt.interactable = true;
        }
        if (dead.Equals("None"))
        {
            deadbt.interactable = false;
        }
        else
        {
            deadbt.interactable = true;
        }
        if (idle.Equals("None"))
        {
            idlebt.interactable = false;
        }
        else
        {
            idlebt.interactable = true;
        }

    }
 

    public void walking()
    {
        
            // Bools named "None" are skipped, so no parameter by that name is set; the chosen
            // trick's own bool is set unchecked, since its button is disabled when it is "None".
            if (!action.Equals("None"))
            {
                anim.SetBool(action, false);
            }


            if (!dead.Equals("None"))
            {
                anim.SetBool(dead, false);
            }

            if (!idle.Equals("None"))
            {
                anim.SetBool(idle, false);
            }

            // For walk "Walk" and action "None", this clears dead and idle and sets Walk to true.
            anim.SetBool(walk, true);
        
    }

    public void doAction()
    {
   
        anim.SetBool(action, true);

        if (!dead.Equals("None"))
        {
            anim.SetBool(dead, false);
        }
        if (!idle.Equals("None"))
        {
            anim.SetBool(idle, false);
        }
       
        if (!walk.Equals("None"))
        {
            anim.SetBool(walk, false);
        }
  
    }

    public void die()
    {
        if (!action.Equals("None"))
        {
            anim.SetBool(action, false);
        }

        anim.SetBool(dead, true);


        if (!idle.Equals("None"))
        {
            anim.SetBool(idle, false);
        }
      
        if (!walk.Equals("None"))
        {
            anim.SetBool(walk, false);
        }
  
    }

    public void normal()
    {
        if (!action.Equals("None"))
        {
            anim.SetBool(action, false);
        }
        
        if (!dead.Equals("None"))
        {
            anim.SetBool(dead, false);
        }

        anim.SetBool(idle, true);

      
        if (!walk.Equals("None"))
        {
            anim.SetBool(walk, false);
        }
        
    }
}
