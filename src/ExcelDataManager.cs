/*
 * A lazily created singleton that holds five serialized data tables loaded through
 * ResourceMgr.Load. Each load callback stores its table and calls InitComplete, which returns
 * early until all five fields are non-null. It then initializes GameUIController and
 * ARGameController if their instances exist. The loads may finish in any order.
 */
using PriroNex;

public class ExcelDataManager
{
    private static ExcelDataManager instance;

    public static ExcelDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                // The instance is created on the first read of Instance.
                instance = new ExcelDataManager();
            }
            return instance;
        }
    }

    public ResourcePathSerialize mResourcePathSerialize;
    public DinosaurPartsDataSerialize mDinosaurPartsDataSerialize;
    public DinosaurDataSerialize mDinosaurDataSerialize;
    public QuestionDataSerialize mQuestionDataSerialize;
    

    public AudioSerialize mAudioSerialize;

    /// <summary>
    /// All five loads start together, and none waits for another.
    /// </summary>
    public void Init()
    {
        ResourceMgr.Load<ResourcePathSerialize>
            ("ResourcePathSerialize", (serialize) =>
            {
                mResourcePathSerialize = serialize;
                InitComplete();
            });
        ResourceMgr.Load<DinosaurDataSerialize>
            ("DinosaurDataSerialize", (serialize) =>
            {
                mDinosaurDataSerialize = serialize;
                InitComplete();
            });
        ResourceMgr.Load<DinosaurPartsDataSerialize>
            ("DinosaurPartsDataSerialize", (serialize) =>
            {
                mDinosaurPartsDataSerialize = serialize;
                InitComplete();
            });
        ResourceMgr.Load<QuestionDataSerialize>
            ("QuestionDataSerialize", (serialize) =>
            {
                mQuestionDataSerialize = serialize;
                InitComplete();
            });
        ResourceMgr.Load<AudioSerialize>
            ("AudioSerialize", (serialize) =>
        {
            mAudioSerialize = serialize;
            InitComplete();
        });
    }

    private void InitComplete()
    {
        // If only four tables have arrived, this returns. The fifth callback, whichever table it
        // is, passes the check and runs the controller initialization. Calling Init again would
        // run that initialization again.
        if (
            mResourcePathSerialize == null ||
            mDinosaurPartsDataSerialize == null ||
            mDinosaurDataSerialize == null ||
            mQuestionDataSerialize == null||mAudioSerialize == null)
        return;
        
         // Each controller is null-checked separately, so one missing controller does not stop the
         // other from initializing.
         if (GameUIController.instance != null)
        {
            GameUIController.instance.Init();
        }

        if (ARGameController.Instance != null)
        {
            ARGameController.Instance.Init();
        }
    }
}
