/*
 * A protobuf-net message for one task: an info id, a progress value, a total progress and a
 * finished flag. Each field is optional and backed by a nullable, so a task can leave out any of
 * them. An absent number reads as 0 and an absent flag reads as false. Nothing in the class ties
 * process to total_process or to is_finished, so keeping them consistent is up to the code that
 * fills the message in.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OneTask")]
  public class OneTask : global::ProtoBuf.IExtensible {
    private int? _infoId;
    private int? _process;
    private int? _total_process;
    private bool? _is_finished;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// An absent value reads 0, so check processSpecified wherever 0 and missing must differ. A
    /// task with process 0 of total 10 writes field 2; a task with no process set does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int process
    {
      get { return _process ?? default(int); }
      set { _process = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool processSpecified {
      get { return _process != null; }
      set {
        if (value == (_process == null))
          _process = value ? this.process : (int?)null;    
      }
    }
    private bool ShouldSerializeprocess() { return processSpecified; }
    private void Resetprocess() { processSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_process", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_process
    {
      get { return _total_process ?? default(int); }
      set { _total_process = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool total_processSpecified {
      get { return _total_process != null; }
      set {
        if (value == (_total_process == null))
          _total_process = value ? this.total_process : (int?)null;    
      }
    }
    private bool ShouldSerializetotal_process() { return total_processSpecified; }
    private void Resettotal_process() { total_processSpecified = false; }

    /// <summary>
    /// Booleans use the default format: one varint byte of 0 or 1 after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_finished", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_finished
    {
      get { return _is_finished ?? default(bool); }
      set { _is_finished = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool is_finishedSpecified {
      get { return _is_finished != null; }
      set {
        // Setting the flag on for an unset is_finished stores false, so an explicit false is then
        // written. Setting it off drops the field.
        if (value == (_is_finished == null))
          _is_finished = value ? this.is_finished : (bool?)null;    
      }
    }
    private bool ShouldSerializeis_finished() { return is_finishedSpecified; }
    private void Resetis_finished() { is_finishedSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
