/*
 * Picks one of twenty fixed dinosaur facts at random and shows it in an assigned UI Text. The
 * choice is made once, in Start, so the same fact stays on screen for the life of this component,
 * and Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DinoQuations : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the Inspector before Start runs. The switch writes to it directly, so a
    /// missing reference throws on whichever case is picked.
    /// </summary>
    public Text QText;
    void Start()
    {
        // The integer overload of Random.Range excludes its upper bound, so this yields 0 to 19,
        // which matches the twenty cases exactly. Each fact has a one in twenty chance, and no
        // default branch is needed.
        switch (Random.Range(0, 20))
        {
            // Every case only assigns the text and breaks, so nothing else depends on which index
            // was drawn.
            case 0:
                // For example, a draw of 0 lands here and replaces whatever text the Text
                // component held in the scene.
                QText.text = "Dinosaurs are a group of reptiles that have lived on Earth for about 245 million years.";
                break;
            case 1:
                QText.text = "In 1842, the English naturalist Sir Richard Owen coined the term Dinosauria, derived from the Greek deinos, meaning “fearfully great,” and sauros, meaning “lizard.”";
                break;
            case 2:
                QText.text = "Dinosaur fossils have been found on all seven continents.";
                break;
            case 3:
                QText.text = "All non-avian dinosaurs went extinct about 66 million years ago.";
                break;
            case 4:
                QText.text = "There are roughly 700 known species of extinct dinosaurs.";
                break;
            case 5:
                QText.text = "Modern birds are a kind of dinosaur because they share a common ancestor with non-avian dinosaurs.";
                break;
            case 6:
                QText.text = "Series of fossilized footprints, called trackways, reveal some intriguing evidence about dinosaur behavior and locomotion.";
                break;
            case 7:
                QText.text = "Feathers evolved before flight and may have functioned as insulation to keep dinosaurs warm, or for display as a way to attract mates.";
                break;
            case 8:
                QText.text = "Paleontologists are like detectives who examine the evidence that extinct animals left behind. Those clues to what dinosaurs were like are found in fossils";
                break;
            case 9:
                QText.text = "Stegosaurus, lived during the Late Jurassic Period, about 150 million years ago.";
                break;
            case 10:
                QText.text = "Modern birds, or avian dinosaurs, have skeletal features that are almost identical to some non-avian dinosaurs.";
                break;
            case 11:
                QText.text = "Tyrannosaurus rex lived during the Late Cretaceous Period, about 72 million years ago.";
                break;
            case 12:
                QText.text = "Stegosaurus was extinct for 66 million years before Tyrannosaurus walked on Earth.";
                break;
            case 13:
                QText.text = "Dinosaurs Weren't the First Reptiles to Rule the Earth.";
                break;
            case 14:
                QText.text = "The Vast Majority of Dinosaurs Were Plant Eaters";
                break;
            case 15:
                QText.text = "Dinosaurs lived during a period of time known as the Mesozoic Era, or Age of Reptil";
                break;
            case 16:
                QText.text = "The oldest known dinosaur is Eoraptor, a meat-eater that lived 228 million years ago.";
                break;
            case 17:
                QText.text = "Most dinosaurs hatch from eggs, and they could not fly or live in water.";
                break;
            case 18:
                QText.text = "The biggest dinosaurs were over 100 feet long and 50 feet tall";
                break;
            // Index 19 is the highest value the draw can return. Raising the upper bound of the
            // range without adding cases would leave the text unchanged for the new values.
            case 19:
                QText.text = "The smallest dinosaurs were the size of a chicken and were called mussaurus, or mouse lizard.";
                break;


        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
