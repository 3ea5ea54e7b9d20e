// Starts on the main menu and plays one line of input per frame until the player quits or input ends.
using System;

moteur jeu = new moteur();
while (!jeu.fini)
{
    Console.Write(jeu.ecran() + "> ");
    string ligne = Console.ReadLine();
    if (ligne == null)
    {
        break;
    }
    jeu.tape(ligne);
}
