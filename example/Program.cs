// The engine's part for the main scene: builds the objects the scene would hold, lets the
// ApplicationController start the game, then reads commands on stdin:
//   wait SECONDS   runs frames for that long
//   tap NAME       taps the shown button of that name (Next, Skip, Continue, New game)
// and after each prints the current state and the dialogue text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        ApplicationController app = MainScene.Build();
        EngineLoop.Step(0f);
        IntroCCCutscene intro = app.viewController.getView<IntroCCCutscene>(ViewDefinition.INTRO_CC_CUTSCENE);
        Print(app, intro);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] command = line.Trim().Split(' ', 2);
            if (command[0] == "wait" && command.Length == 2)
            {
                float seconds = float.Parse(command[1], CultureInfo.InvariantCulture);
                for (float t = 0; t < seconds; t += 0.05f) EngineLoop.Step(0.05f);
            }
            else if (command[0] == "tap" && command.Length == 2)
            {
                Button button = app.GetComponentsInChildren<Button>().FirstOrDefault(b => b.name == command[1]);
                if (button == null) Console.WriteLine($"no button '{command[1]}' is shown");
                else button.onClick.Invoke();
            }
            else if (command[0].Length > 0)
            {
                Console.WriteLine("commands: wait SECONDS | tap NAME");
            }
            Print(app, intro);
        }
    }

    static void Print(ApplicationController p_app, IntroCCCutscene p_intro)
    {
        string buttons = string.Join(", ", p_app.GetComponentsInChildren<Button>().Select(b => b.name));
        Console.WriteLine($"[{p_app.stateController.currentState}] buttons: {buttons}");
        if (p_intro.gameObject.activeInHierarchy) Console.WriteLine($"  \"{p_intro.cutscene.m_dialogueLabel.text}\"{(TalvenorUtils.isActive(p_intro.nextArrow) ? " [next arrow]" : "")}");
    }
}
