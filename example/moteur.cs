// Does the engine's part, which Unity does in the player: the two scenes are engine data and are not
// written, so they are built here. Scene 0 is the main menu, scene 1 the game.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class moteur
{
    public MonoBehaviour composant;

    public moteur()
    {
        Application.quitte = false;
        SceneManager.demandee = null;
        charge(0);
    }

    public bool fini => Application.quitte;

    /// <summary>
    /// Replaces the current scene with the one at that build index and calls Start on its component.
    /// </summary>
    private void charge(int sceneIndex)
    {
        if (sceneIndex == 0)
        {
            composant = new menu();
        }
        else
        {
            composant = new choix()
            {
                drop = new Dropdown(), drop3 = new Dropdown(), texte = new Text(), cha = new Text(),
                drop2 = cache(), drop4 = cache(), validation = cache(), fin = cache()
            };
        }
        appelle("Start");
    }

    private static GameObject cache()
    {
        GameObject objet = new GameObject();
        objet.SetActive(false);
        return objet;
    }

    private void appelle(string nom)
    {
        composant.GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(composant, null);
    }

    /// <summary>
    /// The visible dropdown of the game scene, or null.
    /// </summary>
    private Dropdown liste()
    {
        if (composant is choix jeu)
        {
            if (jeu.drop2.activeSelf)
            {
                return jeu.drop;
            }
            if (jeu.drop4.activeSelf)
            {
                return jeu.drop3;
            }
        }
        return null;
    }

    public List<string> boutons()
    {
        if (composant is choix jeu)
        {
            List<string> visibles = new List<string>();
            if (jeu.validation.activeSelf)
            {
                visibles.Add("suites");
            }
            if (jeu.fin.activeSelf)
            {
                visibles.Add("retour");
            }
            visibles.Add("quitter");
            return visibles;
        }
        return new List<string>() { "NouvellePart", "quitter" };
    }

    /// <summary>
    /// What the screen shows: the two labels, the visible dropdown's options and the visible buttons.
    /// </summary>
    public string ecran()
    {
        string vue = "";
        if (composant is choix jeu)
        {
            vue += jeu.texte.text + "\nchance: " + jeu.cha.text + "\n";
        }
        else
        {
            vue += "menu principal\n";
        }
        Dropdown drop = liste();
        if (drop != null)
        {
            for (int i = 0; i < drop.options.Count; i++)
            {
                vue += "  " + i + ": " + drop.options[i] + "\n";
            }
        }
        return vue + "boutons: " + string.Join(" ", boutons()) + "\n";
    }

    /// <summary>
    /// One line of input: a number picks that option in the visible dropdown, a visible button's name
    /// presses it. Then one frame (Update), then the scene LoadSceneAsync asked for, if any.
    /// </summary>
    public void tape(string ligne)
    {
        ligne = ligne.Trim();
        Dropdown drop = liste();
        choix jeu = composant as choix;
        if (drop != null && int.TryParse(ligne, out int index) && index >= 0 && index < drop.options.Count)
        {
            if (drop == jeu.drop)
            {
                jeu.choi(index);
            }
            else
            {
                jeu.choi2(index);
            }
        }
        else if (boutons().Contains(ligne))
        {
            presse(ligne);
        }
        else
        {
            Console.WriteLine("tapez " + (drop != null ? "un numero de la liste ou " : "") + "un bouton: " + string.Join(", ", boutons()));
        }
        appelle("Update");
        if (SceneManager.demandee is int sceneIndex)
        {
            SceneManager.demandee = null;
            charge(sceneIndex);
        }
    }

    private void presse(string bouton)
    {
        choix jeu = composant as choix;
        if (bouton == "quitter")
        {
            if (jeu != null)
            {
                jeu.quitter();
            }
            else
            {
                ((menu)composant).quitter();
            }
        }
        if (bouton == "NouvellePart")
        {
            ((menu)composant).NouvellePart(1);
        }
        if (bouton == "suites")
        {
            jeu.suites();
        }
        if (bouton == "retour")
        {
            jeu.retour(0);
        }
    }
}
