/*
 * Shows the player's orb and astral dust counts, refreshing on start and on each orb-count event
 * from the card set manager. Dust is drawn as one image per unit, using either the normal or the
 * big set of chunks and backplate. The big set is chosen once at start from an ascension key. The
 * display also picks the tooltip terms, and it shows one of two shackled-orb requirement markers
 * when orbs are marked unavailable.
 */
using System.Collections.Generic;
using RenreDor.Ascension;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class OrbDisplay : MonoBehaviour
{
    [SerializeField]
    private TMPro.TextMeshProUGUI orbCountText;

    [SerializeField]
    private GameObject orbBody;

    [SerializeField]
    private List<Image> dustChunks = new List<Image>();

    [SerializeField]
    private List<Image> bigDustChunks = new List<Image>();

    [SerializeField]
    private Image dustBackplate;

    [SerializeField]
    private Image bigDustBackplate;

    [SerializeField]
    private Image orbBackplate;

    [SerializeField]
    private Sprite orbBackplateEnabled;

    [SerializeField]
    private Sprite orbBackplateDisabled;

    [SerializeField]
    private Image shackledOrbRequirement_active;

    [SerializeField]
    private Image shackedOrbRequirement_inactive;

    [SerializeField]
    private Tooltipable tooltipable;

    private UnityEngine.Events.UnityAction OrbUpdateAction;

    private bool inBigMode;

    private void Start()
    {
        // Before bootstrapping, no listener is added and nothing is drawn; OnDestroy checks the
        // same flag before removing the listener.
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        OrbUpdateAction = OrbUpdate;
        CardSetManager.Instance.OnOrbCountUpdate.AddListener(OrbUpdateAction);
        inBigMode = AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CombatReward_NoAstralDust);
        OrbUpdate();
    }

    private void OnDestroy()
    {
        if (SceneLoader.bootstrappingComplete)
        {
            CardSetManager.Instance?.OnOrbCountUpdate.RemoveListener(OrbUpdateAction);
        }
    }

    private void OrbUpdate()
    {
        int orbCount = CardSetManager.Instance.CurrentOrbCount;
        int dustCount = CardSetManager.Instance.CurrentDustCount;
        List<DefinedTerm> tooltipTerms = new List<DefinedTerm>();
        // Orbs with no dust give only the Orb term, and any dust gives both Orb and AstralDust.
        // With neither, the tooltip receives an empty list.
        if (orbCount > 0 && dustCount <= 0)
        {
            tooltipTerms.Add(new DefinedTerm(DefinedTerm.Term.Orb));
        }
        else if (dustCount > 0)
        {
            tooltipTerms.Add(new DefinedTerm(DefinedTerm.Term.Orb));
            tooltipTerms.Add(new DefinedTerm(DefinedTerm.Term.AstralDust));
        }
        tooltipable.OverrideTooltipTerms(tooltipTerms);
        // This local hides the component's own enabled property. It becomes false only below act
        // depth 3, and only once all three souls have been given.
        bool enabled = true;
        if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth < 3 && SaveUtility.metaProgressionData.HasGivenSoulAlara && SaveUtility.metaProgressionData.HasGivenSoulTark && SaveUtility.metaProgressionData.HasGivenSoulFeld)
        {
            enabled = false;
        }
        // When orbs are unavailable, the active marker shows at 3 or more orbs and the inactive
        // marker below that; when orbs are available, both stay hidden.
        shackledOrbRequirement_active.enabled = !enabled && orbCount >= 3;
        shackedOrbRequirement_inactive.enabled = !enabled && !shackledOrbRequirement_active.enabled;
        // With no orbs and no dust, the orb body and every dust image are hidden.
        if (orbCount <= 0 && dustCount <= 0)
        {
            orbBody.SetActive(value: false);
            dustBackplate.enabled = false;
            bigDustBackplate.enabled = false;
            dustChunks.ForEach(delegate(Image image)
            {
                image.enabled = false;
            });
            bigDustChunks.ForEach(delegate(Image image)
            {
                image.enabled = false;
            });
            return;
        }
        orbBody.SetActive(value: true);
        orbCountText.text = orbCount.ToString();
        // With 0 orbs but some dust, the body stays visible, the count text is hidden and the
        // backplate uses the disabled sprite.
        orbCountText.enabled = orbCount > 0;
        orbBackplate.sprite = ((orbCount <= 0) ? orbBackplateDisabled : orbBackplateEnabled);
        dustBackplate.enabled = dustCount > 0 && !inBigMode;
        bigDustBackplate.enabled = dustCount > 0 && inBigMode;
        // Chunks from index dustCount upward are turned off, so a count of 3 shows chunks 0 to 2;
        // counts above the list size show every chunk.
        for (int i = 0; i < dustChunks.Count; i++)
        {
            if (i < dustCount)
            {
                dustChunks[i].enabled = !inBigMode;
            }
            else
            {
                dustChunks[i].enabled = false;
            }
        }
        // Mirrors the loop above for the big set, whose chunks show only in big mode.
        for (int j = 0; j < bigDustChunks.Count; j++)
        {
            if (j < dustCount)
            {
                bigDustChunks[j].enabled = inBigMode;
            }
            else
            {
                bigDustChunks[j].enabled = false;
            }
        }
    }
}
