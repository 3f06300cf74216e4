-- Program database WELNORA.db, made at build time: sqlite3 WELNORA.db < WELNORA.db.sql
-- DriverParamTable: one row per drive window. DriverNo..PositionErr are register addresses of the
-- status words the window reads (-1: the drive has no such register).
CREATE TABLE DriverParamTable ("Index" TEXT, Visible TEXT, Name TEXT, ByName TEXT, CnName TEXT,
    Fullname TEXT, SoftwareNo TEXT, Type TEXT, DriverNo TEXT, DriverModel TEXT, VersionNo TEXT,
    BusVoltage TEXT, Speed1 TEXT, Speed2 TEXT, InputPulse TEXT, OutputPulse TEXT, PositionErr TEXT,
    ParamPath TEXT, PA_Visible TEXT, MotorStatus TEXT);
INSERT INTO DriverParamTable VALUES
    ('1', 'true', 'ESS42', 'ESS42', 'ESS42闭环步进驱动器', 'WELNORA.Forms.ESS42Form', ' V1.0', '8',
     '80', '-1', '81', '82', '83', '84', '85', '87', '89', 'ESS42.db', 'False', '-1'),
    ('2', 'true', 'MSS3', 'MS-S3', 'MS-S3步进驱动器', 'WELNORA.Forms.MSS3Form', ' V1.0', '1',
     '-1', '-1', '-1', '-1', '-1', '-1', '-1', '-1', '-1', 'MSS3.csv', 'False', '-1'),
    ('3', 'true', 'TESTForm1', 'TEST', '测试软件', 'WELNORA.Forms.TESTForm1', ' V1.0', '5',
     '-1', '-1', '-1', '-1', '-1', '-1', '-1', '-1', '-1', '', 'False', '-1');

-- LanguageTable: name = form name or form.control path (LanguageHelper), or a fixed lookup key.
CREATE TABLE LanguageTable (name TEXT, textcn TEXT, texten TEXT, form TEXT, type TEXT);
INSERT INTO LanguageTable VALUES
    ('DriverForm', '驱动器类型', 'Drive Type', 'DriverForm', 'WELNORA.Forms.DriverForm'),
    ('DriverForm.label1', '驱动器类型：', 'Drive type:', 'DriverForm', 'System.Windows.Forms.Label'),
    ('DriverForm.button1', '确定', 'OK', 'DriverForm', 'System.Windows.Forms.Button'),
    ('DriverForm.button2', '取消', 'Cancel', 'DriverForm', 'System.Windows.Forms.Button'),
    ('DriverForm.comboBox1', 'ESS42闭环步进驱动器|MS-S3步进驱动器|测试软件',
     'ESS42 closed-loop stepper drive|MS-S3 stepper drive|Test rig', 'DriverForm', 'System.Windows.Forms.ComboBox'),
    ('ESS42Form', 'ESS42闭环步进驱动器', 'ESS42 Closed-loop Stepper Drive', 'ESS42Form', 'WELNORA.Forms.ESS42Form'),
    ('TESTForm1', '测试软件', 'Test Rig', 'TESTForm1', 'WELNORA.Forms.TESTForm1'),
    ('SSD1Form.statusStrip1.txtVersionNo', '驱动器版本号：', 'Version: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtDriverType', '驱动器类型：', 'Drive type: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtDriverModel', '驱动器型号：', 'Drive model: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtBusVoltage', '母线电压：', 'Bus voltage: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtGivenSpeed', '给定转速：', 'Given speed: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtReportSpeed', '反馈转速：', 'Feedback speed: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtInputPulse', '给定脉冲：', 'Input pulses: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtOutputPulse', '反馈脉冲：', 'Feedback pulses: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.txtPosition', '位置误差：', 'Position error: ', 'SSD1Form', 'System.Windows.Forms.ToolStripStatusLabel'),
    ('SSD1Form.statusStrip1.DriveType', '闭环步进|开环步进', 'Closed-loop stepper|Open-loop stepper', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.DriveMode1', 'ESS42|ESS57|ESS60|ESS86', 'ESS42|ESS57|ESS60|ESS86', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.DriveMode2', 'MS-S3', 'MS-S3', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.ConnectFailure', '连接失败', 'Connection failed', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.ConnectSuccess', '连接成功', 'Connected', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.OpenOperationExp', '打开操作说明失败', 'Cannot open the manual', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.ReadDriverTypeExp', '读取驱动器类型异常', 'Cannot read the drive type', 'SSD1Form', 'System.String'),
    ('SSD1Form.statusStrip1.ReadDriverVersionExp', '读取驱动器版本号异常', 'Cannot read the drive version', 'SSD1Form', 'System.String'),
    ('DisconnectCOM', '请先连接串口！', 'Please connect the serial port first!', '', 'System.String'),
    ('RegisterModule.Read', '读取', 'Read', 'RegisterModule', 'System.String'),
    ('RegisterModule.Write', '写入', 'Write', 'RegisterModule', 'System.String'),
    ('RegisterModule.StateSuccess', ' 成功', ' succeeded', 'RegisterModule', 'System.String'),
    ('RegisterModule.StateFailure', ' 失败', ' failed', 'RegisterModule', 'System.String'),
    ('ScopeModule.SelectChannelTip', '请选择通道！', 'Please select the channels!', 'ScopeModule', 'System.String'),
    ('ScopeModule.SelectNumberTip', '请选择采样数量！', 'Please select the sample count!', 'ScopeModule', 'System.String');
