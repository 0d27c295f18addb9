namespace GarsaVex {
    internal partial class Strings {

        internal static string s0660 {
            get {
                return ResourceManager.GetString("s0660", resourceCulture);
            }
        }
        
        internal static string s0661 {
            get {
                return ResourceManager.GetString("s0661", resourceCulture);
            }
        }
        
        internal static string s0662 {
            get {
                return ResourceManager.GetString("s0662", resourceCulture);
            }
        }
        
        internal static string s0663 {
            get {
                return ResourceManager.GetString("s0663", resourceCulture);
            }
        }
        
        internal static string s0664 {
            get {
                return ResourceManager.GetString("s0664", resourceCulture);
            }
        }
        
        internal static string s0665 {
            get {
                return ResourceManager.GetString("s0665", resourceCulture);
            }
        }
        
        internal static string s0666 {
            get {
                return ResourceManager.GetString("s0666", resourceCulture);
            }
        }
        
        internal static string s0667 {
            get {
                return ResourceManager.GetString("s0667", resourceCulture);
            }
        }
        
        internal static string s0668 {
            get {
                return ResourceManager.GetString("s0668", resourceCulture);
            }
        }
        
        internal static string s0669 {
            get {
                return ResourceManager.GetString("s0669", resourceCulture);
            }
        }
        
        internal static string s0670 {
            get {
                return ResourceManager.GetString("s0670", resourceCulture);
            }
        }
        
        internal static string s0671 {
            get {
                return ResourceManager.GetString("s0671", resourceCulture);
            }
        }
        
        internal static string s0672 {
            get {
                return ResourceManager.GetString("s0672", resourceCulture);
            }
        }
        
        internal static string s0673 {
            get {
                return ResourceManager.GetString("s0673", resourceCulture);
            }
        }
        
        internal static string s0674 {
            get {
                return ResourceManager.GetString("s0674", resourceCulture);
            }
        }
        
        internal static string s0675 {
            get {
                return ResourceManager.GetString("s0675", resourceCulture);
            }
        }
        
        internal static string s0676 {
            get {
                return ResourceManager.GetString("s0676", resourceCulture);
            }
        }
        
        internal static string s0677 {
            get {
                return ResourceManager.GetString("s0677", resourceCulture);
            }
        }
        
        internal static string s0678 {
            get {
                return ResourceManager.GetString("s0678", resourceCulture);
            }
        }
        
        internal static string s0679 {
            get {
                return ResourceManager.GetString("s0679", resourceCulture);
            }
        }
        
        internal static string s0680 {
            get {
                return ResourceManager.GetString("s0680", resourceCulture);
            }
        }
        
        internal static string s0681 {
            get {
                return ResourceManager.GetString("s0681", resourceCulture);
            }
        }
        
        internal static string s0682 {
            get {
                return ResourceManager.GetString("s0682", resourceCulture);
            }
        }
        
        internal static string s0683 {
            get {
                return ResourceManager.GetString("s0683", resourceCulture);
            }
        }
        
        internal static string s0684 {
            get {
                return ResourceManager.GetString("s0684", resourceCulture);
            }
        }
        
        internal static string s0685 {
            get {
                return ResourceManager.GetString("s0685", resourceCulture);
            }
        }
        
        internal static string s0686 {
            get {
                return ResourceManager.GetString("s0686", resourceCulture);
            }
        }
        
        internal static string s0687 {
            get {
                return ResourceManager.GetString("s0687", resourceCulture);
            }
        }
        
        internal static string s0688 {
            get {
                return ResourceManager.GetString("s0688", resourceCulture);
            }
        }
        
        internal static string s0689 {
            get {
                return ResourceManager.GetString("s0689", resourceCulture);
            }
        }
        
        internal static string s0690 {
            get {
                return ResourceManager.GetString("s0690", resourceCulture);
            }
        }
        
        internal static string s0691 {
            get {
                return ResourceManager.GetString("s0691", resourceCulture);
            }
        }
        
        internal static string s0692 {
            get {
                return ResourceManager.GetString("s0692", resourceCulture);
            }
        }
        
        internal static string s0693 {
            get {
                return ResourceManager.GetString("s0693", resourceCulture);
            }
        }
        
        internal static string s0694 {
            get {
                return ResourceManager.GetString("s0694", resourceCulture);
            }
        }
        
        internal static string s0695 {
            get {
                return ResourceManager.GetString("s0695", resourceCulture);
            }
        }
        
        internal static string s0696 {
            get {
                return ResourceManager.GetString("s0696", resourceCulture);
            }
        }
        
        internal static string s0697 {
            get {
                return ResourceManager.GetString("s0697", resourceCulture);
            }
        }
        
        internal static string s0698 {
            get {
                return ResourceManager.GetString("s0698", resourceCulture);
            }
        }
        
        internal static string s0699 {
            get {
                return ResourceManager.GetString("s0699", resourceCulture);
            }
        }
        
        internal static string s0700 {
            get {
                return ResourceManager.GetString("s0700", resourceCulture);
            }
        }
        
        internal static string s0701 {
            get {
                return ResourceManager.GetString("s0701", resourceCulture);
            }
        }
        
        internal static string s0702 {
            get {
                return ResourceManager.GetString("s0702", resourceCulture);
            }
        }
        
        internal static string s0703 {
            get {
                return ResourceManager.GetString("s0703", resourceCulture);
            }
        }
        
        internal static string s0704 {
            get {
                return ResourceManager.GetString("s0704", resourceCulture);
            }
        }
        
        internal static string s0705 {
            get {
                return ResourceManager.GetString("s0705", resourceCulture);
            }
        }
        
        internal static string s0706 {
            get {
                return ResourceManager.GetString("s0706", resourceCulture);
            }
        }
        
        internal static string s0707 {
            get {
                return ResourceManager.GetString("s0707", resourceCulture);
            }
        }
        
        internal static string s0708 {
            get {
                return ResourceManager.GetString("s0708", resourceCulture);
            }
        }
        
        internal static string s0709 {
            get {
                return ResourceManager.GetString("s0709", resourceCulture);
            }
        }
        
        internal static string s0710 {
            get {
                return ResourceManager.GetString("s0710", resourceCulture);
            }
        }
        
        internal static string s0711 {
            get {
                return ResourceManager.GetString("s0711", resourceCulture);
            }
        }
        
        internal static string s0712 {
            get {
                return ResourceManager.GetString("s0712", resourceCulture);
            }
        }
        
        internal static string s0713 {
            get {
                return ResourceManager.GetString("s0713", resourceCulture);
            }
        }
        
        internal static string s0714 {
            get {
                return ResourceManager.GetString("s0714", resourceCulture);
            }
        }
        
        internal static string s0715 {
            get {
                return ResourceManager.GetString("s0715", resourceCulture);
            }
        }
        
        internal static string s0716 {
            get {
                return ResourceManager.GetString("s0716", resourceCulture);
            }
        }
        
        internal static string s0717 {
            get {
                return ResourceManager.GetString("s0717", resourceCulture);
            }
        }
        
        internal static string s0718 {
            get {
                return ResourceManager.GetString("s0718", resourceCulture);
            }
        }
        
        internal static string s0719 {
            get {
                return ResourceManager.GetString("s0719", resourceCulture);
            }
        }
        
        internal static string s0720 {
            get {
                return ResourceManager.GetString("s0720", resourceCulture);
            }
        }
        
        internal static string s0721 {
            get {
                return ResourceManager.GetString("s0721", resourceCulture);
            }
        }
        
        internal static string s0722 {
            get {
                return ResourceManager.GetString("s0722", resourceCulture);
            }
        }
        
        internal static string s0723 {
            get {
                return ResourceManager.GetString("s0723", resourceCulture);
            }
        }
        
        internal static string s0724 {
            get {
                return ResourceManager.GetString("s0724", resourceCulture);
            }
        }
        
        internal static string s0725 {
            get {
                return ResourceManager.GetString("s0725", resourceCulture);
            }
        }
        
        internal static string s0726 {
            get {
                return ResourceManager.GetString("s0726", resourceCulture);
            }
        }
        
        internal static string s0727 {
            get {
                return ResourceManager.GetString("s0727", resourceCulture);
            }
        }
        
        internal static string s0728 {
            get {
                return ResourceManager.GetString("s0728", resourceCulture);
            }
        }
        
        internal static string s0729 {
            get {
                return ResourceManager.GetString("s0729", resourceCulture);
            }
        }
        
        internal static string s0730 {
            get {
                return ResourceManager.GetString("s0730", resourceCulture);
            }
        }
        
        internal static string s0731 {
            get {
                return ResourceManager.GetString("s0731", resourceCulture);
            }
        }
        
        internal static string s0732 {
            get {
                return ResourceManager.GetString("s0732", resourceCulture);
            }
        }
        
        internal static string s0733 {
            get {
                return ResourceManager.GetString("s0733", resourceCulture);
            }
        }
        
        internal static string s0734 {
            get {
                return ResourceManager.GetString("s0734", resourceCulture);
            }
        }
        
        internal static string s0735 {
            get {
                return ResourceManager.GetString("s0735", resourceCulture);
            }
        }
        
        internal static string s0736 {
            get {
                return ResourceManager.GetString("s0736", resourceCulture);
            }
        }
        
        internal static string s0737 {
            get {
                return ResourceManager.GetString("s0737", resourceCulture);
            }
        }
        
        internal static string s0738 {
            get {
                return ResourceManager.GetString("s0738", resourceCulture);
            }
        }
        
        internal static string s0739 {
            get {
                return ResourceManager.GetString("s0739", resourceCulture);
            }
        }
        
        internal static string s0740 {
            get {
                return ResourceManager.GetString("s0740", resourceCulture);
            }
        }
        
        internal static string s0741 {
            get {
                return ResourceManager.GetString("s0741", resourceCulture);
            }
        }
        
        internal static string s0742 {
            get {
                return ResourceManager.GetString("s0742", resourceCulture);
            }
        }
        
        internal static string s0743 {
            get {
                return ResourceManager.GetString("s0743", resourceCulture);
            }
        }
        
        internal static string s0744 {
            get {
                return ResourceManager.GetString("s0744", resourceCulture);
            }
        }
        
        internal static string s0745 {
            get {
                return ResourceManager.GetString("s0745", resourceCulture);
            }
        }
        
        internal static string s0746 {
            get {
                return ResourceManager.GetString("s0746", resourceCulture);
            }
        }
        
        internal static string s0747 {
            get {
                return ResourceManager.GetString("s0747", resourceCulture);
            }
        }
        
        internal static string s0748 {
            get {
                return ResourceManager.GetString("s0748", resourceCulture);
            }
        }
        
        internal static string s0749 {
            get {
                return ResourceManager.GetString("s0749", resourceCulture);
            }
        }
        
        internal static string s0750 {
            get {
                return ResourceManager.GetString("s0750", resourceCulture);
            }
        }
        
        internal static string s0751 {
            get {
                return ResourceManager.GetString("s0751", resourceCulture);
            }
        }
        
        internal static string s0752 {
            get {
                return ResourceManager.GetString("s0752", resourceCulture);
            }
        }
        
        internal static string s0753 {
            get {
                return ResourceManager.GetString("s0753", resourceCulture);
            }
        }
        
        internal static string s0754 {
            get {
                return ResourceManager.GetString("s0754", resourceCulture);
            }
        }
        
        internal static string s0755 {
            get {
                return ResourceManager.GetString("s0755", resourceCulture);
            }
        }
        
        internal static string s0756 {
            get {
                return ResourceManager.GetString("s0756", resourceCulture);
            }
        }
        
        internal static string s0757 {
            get {
                return ResourceManager.GetString("s0757", resourceCulture);
            }
        }
        
        internal static string s0758 {
            get {
                return ResourceManager.GetString("s0758", resourceCulture);
            }
        }
        
        internal static string s0759 {
            get {
                return ResourceManager.GetString("s0759", resourceCulture);
            }
        }
        
        internal static string s0760 {
            get {
                return ResourceManager.GetString("s0760", resourceCulture);
            }
        }
        
        internal static string s0761 {
            get {
                return ResourceManager.GetString("s0761", resourceCulture);
            }
        }
        
        internal static string s0762 {
            get {
                return ResourceManager.GetString("s0762", resourceCulture);
            }
        }
        
        internal static string s0763 {
            get {
                return ResourceManager.GetString("s0763", resourceCulture);
            }
        }
        
        internal static string s0764 {
            get {
                return ResourceManager.GetString("s0764", resourceCulture);
            }
        }
        
        internal static string s0765 {
            get {
                return ResourceManager.GetString("s0765", resourceCulture);
            }
        }
        
        internal static string s0766 {
            get {
                return ResourceManager.GetString("s0766", resourceCulture);
            }
        }
        
        internal static string s0767 {
            get {
                return ResourceManager.GetString("s0767", resourceCulture);
            }
        }
        
        internal static string s0768 {
            get {
                return ResourceManager.GetString("s0768", resourceCulture);
            }
        }
        
        internal static string s0769 {
            get {
                return ResourceManager.GetString("s0769", resourceCulture);
            }
        }
        
        internal static string s0770 {
            get {
                return ResourceManager.GetString("s0770", resourceCulture);
            }
        }
        
        internal static string s0771 {
            get {
                return ResourceManager.GetString("s0771", resourceCulture);
            }
        }
        
        internal static string s0772 {
            get {
                return ResourceManager.GetString("s0772", resourceCulture);
            }
        }
        
        internal static string s0773 {
            get {
                return ResourceManager.GetString("s0773", resourceCulture);
            }
        }
        
        internal static string s0774 {
            get {
                return ResourceManager.GetString("s0774", resourceCulture);
            }
        }
        
        internal static string s0775 {
            get {
                return ResourceManager.GetString("s0775", resourceCulture);
            }
        }
        
        internal static string s0776 {
            get {
                return ResourceManager.GetString("s0776", resourceCulture);
            }
        }
        
        internal static string s0777 {
            get {
                return ResourceManager.GetString("s0777", resourceCulture);
            }
        }
        
        internal static string s0778 {
            get {
                return ResourceManager.GetString("s0778", resourceCulture);
            }
        }
        
        internal static string s0779 {
            get {
                return ResourceManager.GetString("s0779", resourceCulture);
            }
        }
        
        internal static string s0780 {
            get {
                return ResourceManager.GetString("s0780", resourceCulture);
            }
        }
        
        internal static string s0781 {
            get {
                return ResourceManager.GetString("s0781", resourceCulture);
            }
        }
        
        internal static string s0782 {
            get {
                return ResourceManager.GetString("s0782", resourceCulture);
            }
        }
        
        internal static string s0783 {
            get {
                return ResourceManager.GetString("s0783", resourceCulture);
            }
        }
        
        internal static string s0784 {
            get {
                return ResourceManager.GetString("s0784", resourceCulture);
            }
        }
        
        internal static string s0785 {
            get {
                return ResourceManager.GetString("s0785", resourceCulture);
            }
        }
        
        internal static string s0786 {
            get {
                return ResourceManager.GetString("s0786", resourceCulture);
            }
        }
        
        internal static string s0787 {
            get {
                return ResourceManager.GetString("s0787", resourceCulture);
            }
        }
        
        internal static string s0788 {
            get {
                return ResourceManager.GetString("s0788", resourceCulture);
            }
        }
        
        internal static string s0789 {
            get {
                return ResourceManager.GetString("s0789", resourceCulture);
            }
        }
        
        internal static string s0790 {
            get {
                return ResourceManager.GetString("s0790", resourceCulture);
            }
        }
        
        internal static string s0791 {
            get {
                return ResourceManager.GetString("s0791", resourceCulture);
            }
        }
        
        internal static string s0792 {
            get {
                return ResourceManager.GetString("s0792", resourceCulture);
            }
        }
        
        internal static string s0793 {
            get {
                return ResourceManager.GetString("s0793", resourceCulture);
            }
        }
        
        internal static string s0794 {
            get {
                return ResourceManager.GetString("s0794", resourceCulture);
            }
        }
        
        internal static string s0795 {
            get {
                return ResourceManager.GetString("s0795", resourceCulture);
            }
        }
        
        internal static string s0796 {
            get {
                return ResourceManager.GetString("s0796", resourceCulture);
            }
        }
        
        internal static string s0797 {
            get {
                return ResourceManager.GetString("s0797", resourceCulture);
            }
        }
        
        internal static string s0798 {
            get {
                return ResourceManager.GetString("s0798", resourceCulture);
            }
        }
        
        internal static string s0799 {
            get {
                return ResourceManager.GetString("s0799", resourceCulture);
            }
        }
        
        internal static string s0800 {
            get {
                return ResourceManager.GetString("s0800", resourceCulture);
            }
        }
        
        internal static string s0801 {
            get {
                return ResourceManager.GetString("s0801", resourceCulture);
            }
        }
        
        internal static string s0802 {
            get {
                return ResourceManager.GetString("s0802", resourceCulture);
            }
        }
        
        internal static string s0803 {
            get {
                return ResourceManager.GetString("s0803", resourceCulture);
            }
        }
        
        internal static string s0804 {
            get {
                return ResourceManager.GetString("s0804", resourceCulture);
            }
        }
        
        internal static string s0805 {
            get {
                return ResourceManager.GetString("s0805", resourceCulture);
            }
        }
        
        internal static string s0806 {
            get {
                return ResourceManager.GetString("s0806", resourceCulture);
            }
        }
        
        internal static string s0807 {
            get {
                return ResourceManager.GetString("s0807", resourceCulture);
            }
        }
        
        internal static string s0808 {
            get {
                return ResourceManager.GetString("s0808", resourceCulture);
            }
        }
        
        internal static string s0809 {
            get {
                return ResourceManager.GetString("s0809", resourceCulture);
            }
        }
        
        internal static string s0810 {
            get {
                return ResourceManager.GetString("s0810", resourceCulture);
            }
        }
        
        internal static string s0811 {
            get {
                return ResourceManager.GetString("s0811", resourceCulture);
            }
        }
        
        internal static string s0812 {
            get {
                return ResourceManager.GetString("s0812", resourceCulture);
            }
        }
        
        internal static string s0813 {
            get {
                return ResourceManager.GetString("s0813", resourceCulture);
            }
        }
        
        internal static string s0814 {
            get {
                return ResourceManager.GetString("s0814", resourceCulture);
            }
        }
        
        internal static string s0815 {
            get {
                return ResourceManager.GetString("s0815", resourceCulture);
            }
        }
        
        internal static string s0816 {
            get {
                return ResourceManager.GetString("s0816", resourceCulture);
            }
        }
        
        internal static string s0817 {
            get {
                return ResourceManager.GetString("s0817", resourceCulture);
            }
        }
        
        internal static string s0818 {
            get {
                return ResourceManager.GetString("s0818", resourceCulture);
            }
        }
        
        internal static string s0819 {
            get {
                return ResourceManager.GetString("s0819", resourceCulture);
            }
        }
        
        internal static string s0820 {
            get {
                return ResourceManager.GetString("s0820", resourceCulture);
            }
        }
        
        internal static string s0821 {
            get {
                return ResourceManager.GetString("s0821", resourceCulture);
            }
        }
        
        internal static string s0822 {
            get {
                return ResourceManager.GetString("s0822", resourceCulture);
            }
        }
        
        internal static string s0823 {
            get {
                return ResourceManager.GetString("s0823", resourceCulture);
            }
        }
        
        internal static string s0824 {
            get {
                return ResourceManager.GetString("s0824", resourceCulture);
            }
        }
        
        internal static string s0825 {
            get {
                return ResourceManager.GetString("s0825", resourceCulture);
            }
        }
        
        internal static string s0826 {
            get {
                return ResourceManager.GetString("s0826", resourceCulture);
            }
        }
        
        internal static string s0827 {
            get {
                return ResourceManager.GetString("s0827", resourceCulture);
            }
        }
        
        internal static string s0828 {
            get {
                return ResourceManager.GetString("s0828", resourceCulture);
            }
        }
        
        internal static string s0829 {
            get {
                return ResourceManager.GetString("s0829", resourceCulture);
            }
        }
        
        internal static string s0830 {
            get {
                return ResourceManager.GetString("s0830", resourceCulture);
            }
        }
        
        internal static string s0831 {
            get {
                return ResourceManager.GetString("s0831", resourceCulture);
            }
        }
        
        internal static string s0832 {
            get {
                return ResourceManager.GetString("s0832", resourceCulture);
            }
        }
        
        internal static string s0833 {
            get {
                return ResourceManager.GetString("s0833", resourceCulture);
            }
        }
        
        internal static string s0834 {
            get {
                return ResourceManager.GetString("s0834", resourceCulture);
            }
        }
        
        internal static string s0835 {
            get {
                return ResourceManager.GetString("s0835", resourceCulture);
            }
        }
        
        internal static string s0836 {
            get {
                return ResourceManager.GetString("s0836", resourceCulture);
            }
        }
        
        internal static string s0837 {
            get {
                return ResourceManager.GetString("s0837", resourceCulture);
            }
        }
        
        internal static string s0838 {
            get {
                return ResourceManager.GetString("s0838", resourceCulture);
            }
        }
        
        internal static string s0839 {
            get {
                return ResourceManager.GetString("s0839", resourceCulture);
            }
        }
        
        internal static string s0840 {
            get {
                return ResourceManager.GetString("s0840", resourceCulture);
            }
        }
        
        internal static string s0841 {
            get {
                return ResourceManager.GetString("s0841", resourceCulture);
            }
        }
        
        internal static string s0842 {
            get {
                return ResourceManager.GetString("s0842", resourceCulture);
            }
        }
        
        internal static string s0843 {
            get {
                return ResourceManager.GetString("s0843", resourceCulture);
            }
        }
        
        internal static string s0844 {
            get {
                return ResourceManager.GetString("s0844", resourceCulture);
            }
        }
        
        internal static string s0845 {
            get {
                return ResourceManager.GetString("s0845", resourceCulture);
            }
        }
        
        internal static string s0846 {
            get {
                return ResourceManager.GetString("s0846", resourceCulture);
            }
        }
        
        internal static string s0847 {
            get {
                return ResourceManager.GetString("s0847", resourceCulture);
            }
        }
        
        internal static string s0848 {
            get {
                return ResourceManager.GetString("s0848", resourceCulture);
            }
        }
        
        internal static string s0849 {
            get {
                return ResourceManager.GetString("s0849", resourceCulture);
            }
        }
        
        internal static string s0850 {
            get {
                return ResourceManager.GetString("s0850", resourceCulture);
            }
        }
        
        internal static string s0851 {
            get {
                return ResourceManager.GetString("s0851", resourceCulture);
            }
        }
        
        internal static string s0852 {
            get {
                return ResourceManager.GetString("s0852", resourceCulture);
            }
        }
        
        internal static string s0853 {
            get {
                return ResourceManager.GetString("s0853", resourceCulture);
            }
        }
        
        internal static string s0854 {
            get {
                return ResourceManager.GetString("s0854", resourceCulture);
            }
        }
        
        internal static string s0855 {
            get {
                return ResourceManager.GetString("s0855", resourceCulture);
            }
        }
        
        internal static string s0856 {
            get {
                return ResourceManager.GetString("s0856", resourceCulture);
            }
        }
        
        internal static string s0857 {
            get {
                return ResourceManager.GetString("s0857", resourceCulture);
            }
        }
        
        internal static string s0858 {
            get {
                return ResourceManager.GetString("s0858", resourceCulture);
            }
        }
        
        internal static string s0859 {
            get {
                return ResourceManager.GetString("s0859", resourceCulture);
            }
        }
        
        internal static string s0860 {
            get {
                return ResourceManager.GetString("s0860", resourceCulture);
            }
        }
        
        internal static string s0861 {
            get {
                return ResourceManager.GetString("s0861", resourceCulture);
            }
        }
        
        internal static string s0862 {
            get {
                return ResourceManager.GetString("s0862", resourceCulture);
            }
        }
        
        internal static string s0863 {
            get {
                return ResourceManager.GetString("s0863", resourceCulture);
            }
        }
        
        internal static string s0864 {
            get {
                return ResourceManager.GetString("s0864", resourceCulture);
            }
        }
        
        internal static string s0865 {
            get {
                return ResourceManager.GetString("s0865", resourceCulture);
            }
        }
        
        internal static string s0866 {
            get {
                return ResourceManager.GetString("s0866", resourceCulture);
            }
        }
        
        internal static string s0867 {
            get {
                return ResourceManager.GetString("s0867", resourceCulture);
            }
        }
        
        internal static string s0868 {
            get {
                return ResourceManager.GetString("s0868", resourceCulture);
            }
        }
        
        internal static string s0869 {
            get {
                return ResourceManager.GetString("s0869", resourceCulture);
            }
        }
        
        internal static string s0870 {
            get {
                return ResourceManager.GetString("s0870", resourceCulture);
            }
        }
        
        internal static string s0871 {
            get {
                return ResourceManager.GetString("s0871", resourceCulture);
            }
        }
        
        internal static string s0872 {
            get {
                return ResourceManager.GetString("s0872", resourceCulture);
            }
        }
        
        internal static string s0873 {
            get {
                return ResourceManager.GetString("s0873", resourceCulture);
            }
        }
        
        internal static string s0874 {
            get {
                return ResourceManager.GetString("s0874", resourceCulture);
            }
        }
        
        internal static string s0875 {
            get {
                return ResourceManager.GetString("s0875", resourceCulture);
            }
        }
        
        internal static string s0876 {
            get {
                return ResourceManager.GetString("s0876", resourceCulture);
            }
        }
        
        internal static string s0877 {
            get {
                return ResourceManager.GetString("s0877", resourceCulture);
            }
        }
        
        internal static string s0878 {
            get {
                return ResourceManager.GetString("s0878", resourceCulture);
            }
        }
        
        internal static string s0879 {
            get {
                return ResourceManager.GetString("s0879", resourceCulture);
            }
        }
        
        internal static string s0880 {
            get {
                return ResourceManager.GetString("s0880", resourceCulture);
            }
        }
        
        internal static string s0881 {
            get {
                return ResourceManager.GetString("s0881", resourceCulture);
            }
        }
        
        internal static string s0882 {
            get {
                return ResourceManager.GetString("s0882", resourceCulture);
            }
        }
        
        internal static string s0883 {
            get {
                return ResourceManager.GetString("s0883", resourceCulture);
            }
        }
        
        internal static string s0884 {
            get {
                return ResourceManager.GetString("s0884", resourceCulture);
            }
        }
        
        internal static string s0885 {
            get {
                return ResourceManager.GetString("s0885", resourceCulture);
            }
        }
        
        internal static string s0886 {
            get {
                return ResourceManager.GetString("s0886", resourceCulture);
            }
        }
        
        internal static string s0887 {
            get {
                return ResourceManager.GetString("s0887", resourceCulture);
            }
        }
        
        internal static string s0888 {
            get {
                return ResourceManager.GetString("s0888", resourceCulture);
            }
        }
        
        internal static string s0889 {
            get {
                return ResourceManager.GetString("s0889", resourceCulture);
            }
        }
        
        internal static string s0890 {
            get {
                return ResourceManager.GetString("s0890", resourceCulture);
            }
        }
        
        internal static string s0891 {
            get {
                return ResourceManager.GetString("s0891", resourceCulture);
            }
        }
        
        internal static string s0892 {
            get {
                return ResourceManager.GetString("s0892", resourceCulture);
            }
        }
        
        internal static string s0893 {
            get {
                return ResourceManager.GetString("s0893", resourceCulture);
            }
        }
        
        internal static string s0894 {
            get {
                return ResourceManager.GetString("s0894", resourceCulture);
            }
        }
        
        internal static string s0895 {
            get {
                return ResourceManager.GetString("s0895", resourceCulture);
            }
        }
        
        internal static string s0896 {
            get {
                return ResourceManager.GetString("s0896", resourceCulture);
            }
        }
        
        internal static string s0897 {
            get {
                return ResourceManager.GetString("s0897", resourceCulture);
            }
        }
        
        internal static string s0898 {
            get {
                return ResourceManager.GetString("s0898", resourceCulture);
            }
        }
        
        internal static string s0899 {
            get {
                return ResourceManager.GetString("s0899", resourceCulture);
            }
        }
        
        internal static string s0900 {
            get {
                return ResourceManager.GetString("s0900", resourceCulture);
            }
        }
        
        internal static string s0901 {
            get {
                return ResourceManager.GetString("s0901", resourceCulture);
            }
        }
        
        internal static string s0902 {
            get {
                return ResourceManager.GetString("s0902", resourceCulture);
            }
        }
        
        internal static string s0903 {
            get {
                return ResourceManager.GetString("s0903", resourceCulture);
            }
        }
        
        internal static string s0904 {
            get {
                return ResourceManager.GetString("s0904", resourceCulture);
            }
        }
        
        internal static string s0905 {
            get {
                return ResourceManager.GetString("s0905", resourceCulture);
            }
        }
        
        internal static string s0906 {
            get {
                return ResourceManager.GetString("s0906", resourceCulture);
            }
        }
        
        internal static string s0907 {
            get {
                return ResourceManager.GetString("s0907", resourceCulture);
            }
        }
        
        internal static string s0908 {
            get {
                return ResourceManager.GetString("s0908", resourceCulture);
            }
        }
        
        internal static string s0909 {
            get {
                return ResourceManager.GetString("s0909", resourceCulture);
            }
        }
        
        internal static string s0910 {
            get {
                return ResourceManager.GetString("s0910", resourceCulture);
            }
        }
        
        internal static string s0911 {
            get {
                return ResourceManager.GetString("s0911", resourceCulture);
            }
        }
        
        internal static string s0912 {
            get {
                return ResourceManager.GetString("s0912", resourceCulture);
            }
        }
        
        internal static string s0913 {
            get {
                return ResourceManager.GetString("s0913", resourceCulture);
            }
        }
        
        internal static string s0914 {
            get {
                return ResourceManager.GetString("s0914", resourceCulture);
            }
        }
        
        internal static string s0915 {
            get {
                return ResourceManager.GetString("s0915", resourceCulture);
            }
        }
        
        internal static string s0916 {
            get {
                return ResourceManager.GetString("s0916", resourceCulture);
            }
        }
        
        internal static string s0917 {
            get {
                return ResourceManager.GetString("s0917", resourceCulture);
            }
        }
        
        internal static string s0918 {
            get {
                return ResourceManager.GetString("s0918", resourceCulture);
            }
        }
        
        internal static string s0919 {
            get {
                return ResourceManager.GetString("s0919", resourceCulture);
            }
        }
        
        internal static string s0920 {
            get {
                return ResourceManager.GetString("s0920", resourceCulture);
            }
        }
        
        internal static string s0921 {
            get {
                return ResourceManager.GetString("s0921", resourceCulture);
            }
        }
        
        internal static string s0922 {
            get {
                return ResourceManager.GetString("s0922", resourceCulture);
            }
        }
        
        internal static string s0923 {
            get {
                return ResourceManager.GetString("s0923", resourceCulture);
            }
        }
        
        internal static string s0924 {
            get {
                return ResourceManager.GetString("s0924", resourceCulture);
            }
        }
        
        internal static string s0925 {
            get {
                return ResourceManager.GetString("s0925", resourceCulture);
            }
        }
        
        internal static string s0926 {
            get {
                return ResourceManager.GetString("s0926", resourceCulture);
            }
        }
        
        internal static string s0927 {
            get {
                return ResourceManager.GetString("s0927", resourceCulture);
            }
        }
        
        internal static string s0928 {
            get {
                return ResourceManager.GetString("s0928", resourceCulture);
            }
        }
        
        internal static string s0929 {
            get {
                return ResourceManager.GetString("s0929", resourceCulture);
            }
        }
        
        internal static string s0930 {
            get {
                return ResourceManager.GetString("s0930", resourceCulture);
            }
        }
        
        internal static string s0931 {
            get {
                return ResourceManager.GetString("s0931", resourceCulture);
            }
        }
        
        internal static string s0932 {
            get {
                return ResourceManager.GetString("s0932", resourceCulture);
            }
        }
        
        internal static string s0933 {
            get {
                return ResourceManager.GetString("s0933", resourceCulture);
            }
        }
        
        internal static string s0934 {
            get {
                return ResourceManager.GetString("s0934", resourceCulture);
            }
        }
        
        internal static string s0935 {
            get {
                return ResourceManager.GetString("s0935", resourceCulture);
            }
        }
        
        internal static string s0936 {
            get {
                return ResourceManager.GetString("s0936", resourceCulture);
            }
        }
        
        internal static string s0937 {
            get {
                return ResourceManager.GetString("s0937", resourceCulture);
            }
        }
        
        internal static string s0938 {
            get {
                return ResourceManager.GetString("s0938", resourceCulture);
            }
        }
        
        internal static string s0939 {
            get {
                return ResourceManager.GetString("s0939", resourceCulture);
            }
        }
        
        internal static string s0940 {
            get {
                return ResourceManager.GetString("s0940", resourceCulture);
            }
        }
        
        internal static string s0941 {
            get {
                return ResourceManager.GetString("s0941", resourceCulture);
            }
        }
        
        internal static string s0942 {
            get {
                return ResourceManager.GetString("s0942", resourceCulture);
            }
        }
        
        internal static string s0943 {
            get {
                return ResourceManager.GetString("s0943", resourceCulture);
            }
        }
        
        internal static string s0944 {
            get {
                return ResourceManager.GetString("s0944", resourceCulture);
            }
        }
        
        internal static string s0945 {
            get {
                return ResourceManager.GetString("s0945", resourceCulture);
            }
        }
    }
}
